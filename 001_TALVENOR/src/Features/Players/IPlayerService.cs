/*
 * Searches players by a term, returning a plain list of players.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TALVENOR.Features.Players
{
    public interface IPlayerService
    {
        Task<List<Player>> SearchPlayers(string searchTerm);
    }
}
