namespace TALVENOR.Features.Players
{
    /// <summary>
    /// A player's status as the "Active" JSON field sends it; Active is another name for A.
    /// </summary>
    public enum PlayerStatus
    {
        A,
        I,
        Active = A
    }
}
