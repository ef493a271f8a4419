/*
 * A per-jackpot data provider that reports a win only when a previous spin response exists and the
 * progressive state has a checkpoint whose winType equals the name set below.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Utils;
using TelmeRia.Shared.Managers;

namespace TelmeRia.Slot.Slot.Slot280.Jackpot
{
    public class Slot280JackpotItemDataProvider : SingleJackpotDataProvider
    {
        /// <summary>
        /// This is the winType string that IsWin looks for among the state's checkpoints.
        /// </summary>
        protected override string MultiplierCheckpointName { get; } = "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT";

        public Slot280JackpotItemDataProvider(IJackpotItem item, IEventAggregator eventAggregator, SpinResponse startResponse,
            IResponseProvider<SpinResponse> spinResponse, GameFeatureManager betManager) : base(item, eventAggregator, startResponse,
            spinResponse, betManager)
        {
        }
        
        protected override bool IsWin(ProgressiveState state)
        {
            // With no previous response, such as the first spin after starting, a checkpoint in
            // the state is not counted as a win.
            if (_spinResponse.Previous != null)
            {
                return ProgressiveStateExtensions.HasCheckpoint(state, x => x.winType == MultiplierCheckpointName);
            }

            return false;
        }
    }
}
