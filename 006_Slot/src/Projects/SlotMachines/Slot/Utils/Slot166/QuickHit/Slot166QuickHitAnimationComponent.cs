/*
 * Drives the Slot166 quick-hit jackpot ladder on top of the Slot144 quick-hit animation, using the
 * inherited _animItemsCount as the current ladder position. Increment and set events move that
 * position and animate the item it reaches. A bonus restore jumps straight to a given count, and
 * BonusFinished returns the active items to their default state. The jackpot helper's IsActive
 * decides which items take part in the trigger and finish animations.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot144;
using TelmeRia.Slot.Slot.Slot166.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot166;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot166
{
    internal class Slot166QuickHitAnimationComponent : Slot144QuickHitAnimationComponent,
        IListener<Slot166IncrementJackpotEvent>, IListener<Slot166SetJackpotEvent>, IListener<Slot166BonusRestoreEvent>
    {
        private readonly Slot166JackpotHelper _helper;

        public Slot166QuickHitAnimationComponent(Slot166JackpotHelper helper, IList<int> iconIds) : base(
            helper.JackpotsCount, iconIds)
        {
            _helper = helper;
        }

        public void Handle(Slot166IncrementJackpotEvent message)
        {
            IncrementJackpot(message.ItemsCount);
        }

        public void Handle(Slot166SetJackpotEvent message)
        {
            // Turns an absolute count into a delta; a count equal to the current position only
            // replays the current item's animations.
            IncrementJackpot(message.ItemsCount - _animItemsCount);
        }

        public override void Handle(SlotEvents.BonusFinished message)
        {
            Enumerable.Range(0, _helper.JackpotsCount).Where(_helper.IsActive).ToList().ForEach(i =>
            {
                _jackpotItems[i].PostStateMachineEvent("default");
            });
        }

        protected override AbstractIntervalAction GetTriggerActions()
        {
            var actions = new List<AbstractIntervalAction>();

            Enumerable.Range(0, _helper.JackpotsCount).Where(_helper.IsActive).ToList().ForEach(index =>
            {
                var item = _jackpotItems[index];

                // Active items other than the one at the current position fire the trigger state
                // without waiting. The current item posts Top1 and waits for it, and all of these
                // actions run in parallel.
                var action = index != _animItemsCount
                    ? new FuncIntervalAction(() => item.PostStateMachineEvent(JackpotAnimTriggerStateId), true)
                    : item.PostStateMachineEventAndWait(JackpotAnimActiveTop1StateId);

                actions.Add(action);
            });

            return new ParallelInterval(actions);
        }

        /// <summary>
        /// Example: with position 5 and count 2 the new position is 7; items 6 and 5 switch to the
        /// RfLand state, then item 7 plays Top1 and Top2 in turn. The new position must be a valid
        /// index into _jackpotItems.
        /// </summary>
        private void IncrementJackpot(int count)
        {
            if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested) { return; }

            var oldItemsCount = _animItemsCount;
            _animItemsCount += count;

            var action = new SequenceInterval(
                GetDisableAnimAction(_animItemsCount, oldItemsCount),
                _jackpotItems[_animItemsCount].PostStateMachineEventAndWait(JackpotAnimActiveTop1StateId),
                _jackpotItems[_animItemsCount].PostStateMachineEventAndWait(JackpotAnimActiveTop2StateId)
            );

            _quickHitActivator.Action = action;
            _quickHitActivator.Start();
        }

        private FuncIntervalAction GetDisableAnimAction(int currentJackpotId, int previousJackpotId)
        {
            return new FuncIntervalAction(() =>
            {
                // Walks down from just below the new position to the old one, so a zero or
                // negative delta switches no items.
                for(var i = currentJackpotId - 1; i >= previousJackpotId; --i)
                {
                    _jackpotItems[i].PostStateMachineEvent(JackpotAnimRfLandStateId);
                }
            }, true);
        }

        public void Handle(Slot166BonusRestoreEvent message)
        {
            if (MachineEnvironment.CancellationTokenSource.IsCancellationRequested) { return; }

            _animItemsCount = message.ItemsCount;

            // Unlike IncrementJackpot, no items are switched to RfLand here; the inherited
            // GetQuickHitAction builds the animation from the restored count plus five.
            _quickHitActivator.Action = GetQuickHitAction(_animItemsCount + 5);
            _quickHitActivator.Start();
        }
    }
}
