/*
 * Asynchronously returns the total pick amount, as a long, for an extra-picks game type.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.MemoryBoardGame;

namespace Slots.Common.ExtraPick
{
    public interface IExtraPickService
    {
        Task<long> GetPicksTotalAmount(ExtraPicksGameType game);
    }
}
