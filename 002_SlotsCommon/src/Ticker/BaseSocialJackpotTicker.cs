/*
 * Base for per-machine social jackpot tickers. It picks from the server's jackpot list the first
 * entry matching this machine and jackpot type, hands that entry's prize pools to the
 * interpolation controller, and relays the controller's pool updates as its own TickerUpdate
 * event. Subclasses supply MachineId, JackpotType and the feature flag, and may narrow matching
 * through IsAcceptableJackpot. The constructor subscribes to the controller and only Dispose
 * unsubscribes, so Dispose must be called when the ticker is dropped. Start only forwards to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.SocialJackpot;
using Slots.Common.API.Model.SocialJackpot.Model;
using Slots.Common.FeatureChecker;
using Slots.Common.Machines.SocialJackpot.Interpolator;
using Slots.Common.Machines.SocialJackpot.PoolInfo;

namespace Slots.Common.Machines.SocialJackpot.Ticker
{
    public abstract class BaseSocialJackpotTicker : ISocialJackpotTicker, ISocialJackpotDataProvider
    {
        private readonly IFeaturesChecker _featuresChecker;
        private readonly ISocialJackpotPrizePoolInterpolationController _controller;

        public abstract int MachineId { get; }
        public abstract SocialJackpotType JackpotType { get; }
        /// <summary>
        /// Evaluated on each read, so it follows the feature flag's current state rather than a
        /// value captured at construction.
        /// </summary>
        public bool IsEnabled => _featuresChecker.IsEnabled(FeatureType);
        protected abstract FeatureType FeatureType { get; }

        public event Action<ISocialJackpotPrizePoolInfo> TickerUpdate;
        public event Action BetRangeUpdate;
        public event Action<SocialJackpotWinModel> JackpotWin;

        public bool IsBetRangesValid => _controller.IsBetRangesValid;
        public IReadOnlyList<ISocialJackpotPrizePoolInfo> PrizePools => _controller.PoolCache;

        public bool IgnoreInLobby { get; }

        public BaseSocialJackpotTicker(IFeaturesChecker featuresChecker,
            ISocialJackpotPrizePoolInterpolationController controller, bool ignoreInLobby = false)
        {
            _featuresChecker = featuresChecker;
            _controller = controller;
            // The handler stays attached for the ticker's whole life and is removed only in
            // Dispose.
            _controller.PoolUpdate += OnPoolUpdate;
            IgnoreInLobby = ignoreInLobby;
        }

        public void Start()
        {
            _controller.Start();
        }

        void OnPoolUpdate(ISocialJackpotPrizePoolInfo poolInfo)
        {
            TickerUpdate?.Invoke(poolInfo);
        }

        public void UpdatePools(IReadOnlyList<SocialJackpotItemModel> jackpots)
        {
            // When no entry matches, the controller is not called and its pools keep their
            // previous values.
            if (TryGetJackpot(jackpots, out var jackpot))
            {
                _controller.UpdatePools(jackpot.PrizePools);
            }
        }

        public void ProcessJackpotWin(SocialJackpotWinModel jackpot)
        {
            // Wins are checked with the same rule as list updates, so a win for another machine or
            // jackpot type is dropped without raising JackpotWin.
            if (!IsAcceptableJackpot(jackpot.Jackpot))
            {
                return;
            }

            // The post-win pools are handed to the controller before JackpotWin is raised, so
            // listeners are told only after the controller has the new pools.
            _controller.UpdatePoolsAfterWin(jackpot.Jackpot.PrizePools);
            JackpotWin?.Invoke(jackpot);
        }

        public void UpdateBetRanges(IReadOnlyList<SocialJackpotItemModel> jackpots)
        {
            if (!TryGetJackpot(jackpots, out var jackpot))
            {
                return;
            }

            // Unlike UpdatePools, this passes MachineId to the controller. BetRangeUpdate is
            // raised only when a matching jackpot was found.
            _controller.UpdateBetRanges(jackpot.PrizePools, MachineId);
            BetRangeUpdate?.Invoke();
        }

        bool TryGetJackpot(IReadOnlyList<SocialJackpotItemModel> jackpots, out SocialJackpotItemModel jackpot)
        {
            // Only the first matching entry is used, and any later entry for the same machine and
            // type is ignored. An empty list gives null and false.
            jackpot = jackpots.FirstOrDefault(x => IsAcceptableJackpot(x));
            return jackpot != null;
        }

        protected virtual bool IsAcceptableJackpot(SocialJackpotItemModel jackpot)
        {
            // Example: a jackpot of this type whose MachineIds are 12 and 34 matches tickers for
            // machine 12 or 34, but not 56.
            return jackpot.JackpotType == JackpotType && jackpot.MachineIds.Contains(MachineId);
        }

        public void Dispose()
        {
            _controller.PoolUpdate -= OnPoolUpdate;
        }
    }
}
