/*
 * Drives the chest nodes directly through state machine events. Both public methods pick the
 * accumulators whose IsWinState is set and post an event to the chest node named item_ plus that
 * accumulator's index. DisableWonChests posts "disable" and returns at once. AnimateWonChests
 * posts "win", then waits a fixed 3000 on the game timer, so a caller awaiting it holds until that
 * delay ends or the token cancels.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot376.Features.Progression
{
    /// <summary>
    /// Sets the progression chests' states by hand, outside the progress's own animations
    /// (the free spins start turns the won chests off, the scatter's win plays them).
    /// </summary>
    public class Slot376ManualProgressionChangeProcessor
    {
        private const string DisableState = "disable";
        private const string WinState = "win";
        private const int WinStateDuration = 3000;

        private readonly IList<ISlot237ProgressAccumulatorProgressData> _accumulators;
        private readonly ISlotSceneProvider _slotSceneProvider;

        public Slot376ManualProgressionChangeProcessor(IList<ISlot237ProgressAccumulatorProgressData> accumulators,
                                                       ISlotSceneProvider slotSceneProvider)
        {
            _accumulators = accumulators;
            _slotSceneProvider = slotSceneProvider;
        }

        public void DisableWonChests()
        {
            // The win flags are read at call time, so the chosen chests follow the accumulators'
            // current state.
            foreach (var accumulator in _accumulators.Where(x => x.IsWinState))
            {
                SetChestState(accumulator.Index, DisableState);
            }
        }

        /// <summary>The won chests play their win (as 366's).</summary>
        public Task AnimateWonChests(CancellationToken token)
        {
            foreach (var accumulator in _accumulators.Where(x => x.IsWinState))
            {
                SetChestState(accumulator.Index, WinState);
            }

            return GameTimer.Wait(WinStateDuration, null, token);
        }

        private void SetChestState(int accumulatorIndex, string state)
        {
            var chest = GetChestTarget(accumulatorIndex);
            chest.PostStateMachineEvent(state);
        }

        private AbstractNode GetChestTarget(int index)
        {
            // Index 3 gives "item_3"; this id does not use the config's chest format that the fly
            // progress uses.
            var id = $"item_{index}";
            return _slotSceneProvider.SlotScene.FindById<ContainerNode>(id);
        }
    }
}
