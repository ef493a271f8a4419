/*
 * Fetches the total extra-pick amount for one game: the game type is turned into a string with
 * String(), passed to the API's balance call, and only TotalAmount of the result is returned; no
 * errors are caught here.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.MemoryBoardGame;
using Monosyne.Ext;
using Slots.Common.API.Abstract;

namespace Slots.Common.ExtraPick
{
    public class ExtraPickService : IExtraPickService
    {
        private readonly IExtraPickApi _extraPickApi;

        public ExtraPickService(IExtraPickApi extraPickApi)
        {
            _extraPickApi = extraPickApi;
        }

        public async Task<long> GetPicksTotalAmount(ExtraPicksGameType game)
        {
            var balance = await _extraPickApi.GetBalanceAsync(game.String());
            return balance.TotalAmount;
        }
    }
}
