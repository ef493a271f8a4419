using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets
{
    /// <summary>The bets the bonus can be bought at: the machine's bets (from the bet service), lowest first.</summary>
    public class BuyBonusBetsDataProvider : IBuyBonusBetsDataProvider
    {
        private readonly IMaasBetService _betService;

        public BuyBonusBetsDataProvider(IMaasBetService betService)
        {
            _betService = betService;
        }

        public async Task<IList<long>> GetBetsAsync()
        {
            var bets = await _betService.GetBetsWithCacheAsync(false);
            return bets.Bets.Keys.Select(long.Parse).OrderBy(b => b).ToList();
        }
    }
}
