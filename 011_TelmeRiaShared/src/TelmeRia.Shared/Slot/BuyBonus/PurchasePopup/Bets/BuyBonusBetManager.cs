using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Bets
{
    /// <summary>
    /// The bet of the purchase popup: starts at the machine's bet (the highest of the bets not above it) and steps
    /// through the bets the bonus can be bought at.
    /// </summary>
    public class BuyBonusBetManager : IBuyBonusBetManager
    {
        private readonly IBuyBonusBetsDataProvider _betsDataProvider;
        private readonly MaasDefaultBetManager _betManager;

        private IList<long> _bets = new List<long>();
        private int _index;

        public BuyBonusBetManager(IBuyBonusBetsDataProvider betsDataProvider, MaasDefaultBetManager betManager)
        {
            _betsDataProvider = betsDataProvider;
            _betManager = betManager;
        }

        public long CurrentBetValue => _bets.Count == 0 ? 0 : _bets[_index];

        public async Task UpdateAsync(CancellationToken token)
        {
            var bets = await _betsDataProvider.GetBetsAsync();
            token.ThrowIfCancellationRequested();
            _bets = bets;
            var machineBet = _betManager.FeatureValue;
            _index = Math.Max(0, _bets.Count(b => b <= machineBet) - 1);
        }

        public void IncreaseBet()
        {
            _index = Math.Min(_index + 1, Math.Max(0, _bets.Count - 1));
        }

        public void DecreaseBet()
        {
            _index = Math.Max(_index - 1, 0);
        }
    }
}
