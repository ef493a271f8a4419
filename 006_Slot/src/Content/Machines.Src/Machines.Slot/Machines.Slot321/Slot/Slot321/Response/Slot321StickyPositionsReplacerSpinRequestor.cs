/*
 * Decorates another spin requestor: after the network response arrives, it overwrites the icons at
 * the current sticky locations with random icons for the current mode. The change is made in place
 * on the main view reels and on every sub-engine view reels grid held by the response holder.
 * Scatter icons at those locations are left as they are. Cancellation or a null response yields
 * null instead of a response.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot321.Config;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using TelmeRia.Slot.MultiEngine;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.Response
{
    internal class Slot321StickyPositionsReplacerSpinRequestor : ISpinRequestor<SpinResponse>
    {
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;
        private readonly Slot321MainConfig _slotConfiguration;
        private readonly ISpinRequestor<SpinResponse> _spinRequestor;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IStageHolder _stageHolder;

        public Slot321StickyPositionsReplacerSpinRequestor(Slot321ProgressiveByBetUtils progressiveByBetUtils, Slot321MainConfig slotConfiguration, ISpinRequestor<SpinResponse> spinRequestor, IMultiEngineResponseHolder responseHolder, IStageHolder stageHolder)
        {
            _progressiveByBetUtils = progressiveByBetUtils;
            _slotConfiguration = slotConfiguration;
            _spinRequestor = spinRequestor;
            _responseHolder = responseHolder;
            _stageHolder = stageHolder;
        }

        public async Task<SpinResponse> DoRequest()
        {
            try
            {
                // The token is read before the await so that a stage cancelled while the request
                // runs is still detected afterwards.
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                var networkSpinResponse = await _spinRequestor.DoRequest();
                
                // A stage cancelled during the request drops the response and returns null.
                if (cancellationToken.IsCancellationRequested || networkSpinResponse == null) return null;
                
                var stickyLocations = _progressiveByBetUtils.GetStickyLocations();

                if (stickyLocations.Any())
                {
                    ReplaceIconsAtLocation(networkSpinResponse.ViewReels, stickyLocations);
                }

                // Sub-engine grids are processed even without sticky locations; ForEach over an
                // empty list changes nothing.
                foreach (var reel in _responseHolder.SubViewReels)
                {
                    ReplaceIconsAtLocation(reel, stickyLocations);
                }

                return networkSpinResponse;
            }
            catch (System.OperationCanceledException)
            {
            }

            return null;
        }

        /// <summary>
        /// Each location's Reel and Line must be in range of every grid passed in, or the indexer
        /// throws.
        /// </summary>
        private void ReplaceIconsAtLocation(List<List<int>> viewReels, IList<IconIndex> locations)
        {
            locations.ForEach(location =>
            {
                if (!_slotConfiguration.SlotConfig.ScatterIcons.Contains(viewReels[location.Reel][location.Line]))
                {
                    viewReels[location.Reel][location.Line] = GetRandomIcon();
                }
            });
        }

        private int GetRandomIcon()
        {
            return _progressiveByBetUtils.GetRandomIconForCurrentMode();
        }
    }
}
