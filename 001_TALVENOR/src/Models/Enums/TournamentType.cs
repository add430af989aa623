/*
 * Values start at 1, so default(TournamentType), which is zero, names no member.
 */
namespace TALVENOR.Models.Enums
{
    public enum TournamentType
    {
        Tour = 1,
        CH = 2,
        All = 3,
        GS = 4
    }
}
