/*
 * Scene-side view of the free-spins accumulator panel. Initialize looks up the progress items,
 * spin counters, jackpot text and multiplier texts once, and the remaining methods write strings
 * into those cached nodes, so Initialize has to run first. One method plays a "win" animation on a
 * progress item and writes the new value only when that item's state machine reports the event,
 * finishing its returned task at that moment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeRia.Slot.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;
using Monosyne.Events.Filters;
using TaskCompletionSource = Slots.Common.TaskCompletionSource;

namespace TelmeRia.Slot.Slot.Slot249
{
    public class Slot249FreeSpinPanelAnimationController : SlotComponent
    {
        private List<AbstractNode> _freeSpinsProgressObjectList;
        private AbstractTextRendererNode _currentFreeSpinsAmountTextObject;
        private AbstractTextRendererNode _totalFreeSpinsAmountTextObject;
        private AbstractTextRendererNode _jackpotValueTextObject;
        private List<AbstractTextRendererNode> _multiplierTextObjectList;
        
        /// <summary>
        /// Only the completion source of the latest counter animation is kept; Dispose completes it
        /// so a caller awaiting that task is released.
        /// </summary>
        private TaskCompletionSource _tcs;

        public override void Initialize()
        {
            base.Initialize();
            
            // Items matched by the item_{0} pattern; a position in this list is the index that
            // callers pass as itemIndex or objectIndex.
            _freeSpinsProgressObjectList = MachineEnvironment.SlotScene.FindAllByPattern<AbstractNode>("item_{0}");

            _currentFreeSpinsAmountTextObject = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("current");
            _totalFreeSpinsAmountTextObject = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("total");
            _jackpotValueTextObject = MachineEnvironment.SlotScene.FindById<AbstractTextRendererNode>("jp_0");

            _multiplierTextObjectList = MachineEnvironment.SlotScene.FindAllByPattern<AbstractTextRendererNode>("multiplier_{0}");
        }

        public Task RunUpdateFreeSpinsCounterAnimationAsync(int itemIndex, string textValue)
        {
            // A new source replaces the previous one on each call, so only the latest animation
            // can be completed from Dispose.
            _tcs = new TaskCompletionSource();
            var progressObjectWinAnimWrapper = (ControlNode) _freeSpinsProgressObjectList[itemIndex];
            // Clearing the filters first stops a handler added by an earlier call on this node
            // from firing again and completing a stale task.
            progressObjectWinAnimWrapper.EventFilters.Clear();
            progressObjectWinAnimWrapper.EventFilters.Add(new EventFilterByEventName("win", () =>
            {
                UpdateFreeSpinsCounters(itemIndex, textValue);
                _tcs.TrySetResult();
            }));
            
            // The task from PostStateMachineEventAsync is not awaited; completion comes from the
            // "win" filter callback above.
            progressObjectWinAnimWrapper.PostStateMachineEventAsync("win");
            return _tcs.Task;
        }

        public void UpdateFreeSpinsCounters(int objectIndex, string textValue)
        {
            _freeSpinsProgressObjectList[objectIndex].FindById<AbstractTextRendererNode>("value").TextRenderer.Text = textValue;
        }

        public void UpdateMultipliers(int objectIndex, string textValue)
        {
            // The same text goes both into the progress item and into the multiplier_{0} node at
            // the same index, so the two lists have to line up by position.
            _freeSpinsProgressObjectList[objectIndex].FindById<AbstractTextRendererNode>("multiplier").TextRenderer.Text = textValue;
            _multiplierTextObjectList[objectIndex].TextRenderer.Text = textValue;
        }

        public void UpdateJackpot(string textValue)
        {
            _jackpotValueTextObject.TextRenderer.Text = textValue;
        }
        
        public void UpdateFreeSpinsWinAmount(string totalFreeSpinsAmountText, string currentFreeSpinsAmountText)
        {
            _totalFreeSpinsAmountTextObject.TextRenderer.Text = totalFreeSpinsAmountText;
            _currentFreeSpinsAmountTextObject.TextRenderer.Text = currentFreeSpinsAmountText;
        }

        public override void Dispose()
        {
            _tcs?.TrySetResult();
            
            base.Dispose();
        }
    }
}
