/*
 * Drives the chest nodes of the respin progression, one chest per accumulator, by posting
 * state-machine events to the scene node found from the accumulator's Index. Chests can be
 * disabled as a group, played in their win animation for accumulators in a win state, or set from
 * the active respin mode. In that last case a chest is marked awarded only when the mode's Mode
 * holds that chest's colour name. Every change goes through SetChestState.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Progression
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;
    using TelmeRia.Core.ReelNetAPI;
    using Scene;
    using Shared.Slot.EnvironmentComponents.Decorators;
    using Slot237.Progress.Accumulator;
    using Slot366.Features.Respins;
    using Slot366.Model.ReSpin;
    using Slots.Common.Helpers;
    using Slots.Common.Utils;

    public class Slot366ManualProgressionChangeProcessor
    {
        private const string AwardedState = "win_static";
        private const int WinStateDuration = 3000;

        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotSceneProvider _slotSceneProvider;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366ManualProgressionChangeProcessor(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
                                                       IStartGameResponseProvider startGameResponseProvider,
                                                       IResponseProvider<SpinResponse> responseProvider,
                                                       ISlotSceneProvider slotSceneProvider,
                                                       ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _accumulators = accumulators;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _slotSceneProvider = slotSceneProvider;
            _respinsInfoProvider = respinsInfoProvider;
        }

        public void DisableAllChests()
        {
            foreach (var accumulator in _accumulators)
            {
                SetChestState(accumulator.Index, "disable");
            }
        }

        public Task AnimateWonChests(CancellationToken token)
        {
            // Only chests whose accumulator reports IsWinState get the win event. The animations
            // are not awaited, so the returned task is just a WinStateDuration timer that the
            // caller awaits to let them play.
            _accumulators
             .Where(x => x.IsWinState)
             .ForEach(acc => SetChestState(acc.Index, "win"));

            return GameTimer.Wait(WinStateDuration, null, token);
        }

        public void SetWonChests()
        {
            // The mode comes from the current spin response and falls back to the start-game
            // response when the spin side yields no value.
            var respinModeId = _responseProvider.Current?.ReSpinModeId ?? _startGameResponseProvider.Current.ReSpinModeId;
            // A mode id of 0 leaves every chest in the state it already has.
            if (respinModeId == 0)
            {
                return;
            }

            foreach (var accumulator in _accumulators)
            {
                var state = GetStateForMode(accumulator.Index, respinModeId);
                SetChestState(accumulator.Index, state);
            }
        }

        private void SetChestState(int accumulatorIndex,
                                   string state)
        {
            var chest = GetChestTarget(accumulatorIndex);
            chest.PostStateMachineEvent(state);
        }

        private AbstractNode GetChestTarget(int index)
        {
            // Chest nodes are looked up by id, so index 2 resolves to the node with id item_2.
            var id = $"item_{index}";
            var chestNode = _slotSceneProvider.SlotScene.FindById<ContainerNode>(id);
            return chestNode;
        }

        private string GetStateForMode(int accumulatorIndex,
                                       int respinModeId)
        {
            // The index picks the colour by position: 0 is RED, 1 is GREEN and 2 is BLUE. Any
            // other index throws IndexOutOfRangeException.
            var accumulatorName = new[] { "RED", "GREEN", "BLUE" }[accumulatorIndex];

            // First throws if no configured respin mode has this id.
            var mode = _respinsInfoProvider.RespinModes.First(x => x.Id == respinModeId);

            // For example, index 1 in a mode whose Mode contains GREEN yields win_static.
            // Otherwise the chest is disabled.
            return mode.Mode.Contains(accumulatorName) ? AwardedState : "disable";
        }
    }
}
