/*
 * Caches the ten "jackpot_0" to "jackpot_9" nodes and builds a timed sequence that lights items
 * progressively from a previous count up to a new count. The previous count's last item gets a
 * landing state, and the final item gets a two-step top state.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot170.Jackpot
{
    internal class Slot170QuickHitFeatureAnimator
    {
        private readonly List<ControlNode> _jackpotItems = new List<ControlNode>();

        private const string JackpotAnimActiveTop1StateId = "active_top_1";
        protected const string JackpotAnimActiveTop2StateId = "active_top_2";
        private const string JackpotAnimTriggerStateId = "trigger";
        protected const string JackpotAnimRfLandStateId = "rf_land";

        public Slot170QuickHitFeatureAnimator(MultiEngineMachineEnvironment machineEnvironment)
        {
            for (var i = 0; i < 10; i++)
            {
                var jackpotItem = machineEnvironment.GameScene.FindById<ControlNode>($"jackpot_{i}");
                _jackpotItems.Add(jackpotItem);
            }
        }

        /// <summary>
        /// Both counts must stay within 0..10, because they index the cached items. With previous
        /// 2, count 5 and factor 1, the sequence is: rf_land on item 1, item 2 active with a 300 ms
        /// step, item 3 active with a 600 ms step, item 4 to active_top_1 then active_top_2, then a
        /// 900 ms pause.
        /// </summary>
        public AbstractIntervalAction GetQuickHitFeatureAction(int animItemsCount, int previousAnimItemsCount,
            decimal durationFactor = 1)
        {
            var actions = new List<AbstractIntervalAction>();
            if (previousAnimItemsCount > 0)
            {
                actions.Add(new FuncIntervalAction(() =>
                {
                    _jackpotItems[previousAnimItemsCount - 1].PostStateMachineEvent(JackpotAnimRfLandStateId);
                }));
            }
            
            for (var index = previousAnimItemsCount; index < animItemsCount; index++)
            {
                var i = index; // Localize value for the actions
                if (index == animItemsCount - 1)
                {
                    actions.Add(new SequenceInterval(new FuncIntervalAction(() =>
                        {
                            _jackpotItems[i].PostStateMachineEvent(JackpotAnimActiveTop1StateId);
                        }),
                        new FuncIntervalAction(() =>
                        {
                            _jackpotItems[i].PostStateMachineEvent(JackpotAnimActiveTop2StateId);
                        })));
                }
                else
                {
                    actions.Add(new ParallelInterval(
                        new EmptyIntervalAction((int) (300 * (i + 1 - previousAnimItemsCount) * durationFactor)),
                        new FuncIntervalAction(() => { _jackpotItems[i].PostStateMachineEvent("active"); })));
                }
            }

            // A closing pause of 300 ms per newly lit item, scaled by the factor.
            actions.Add(new EmptyIntervalAction((int) (300 * (animItemsCount - previousAnimItemsCount) * durationFactor)));
            return new SequenceInterval(actions);
        }

        /// <summary>
        /// Returns all ten items to "default".
        /// </summary>
        public void ResetPanel()
        {
            foreach (var jackpotItem in _jackpotItems)
            {
                jackpotItem.PostStateMachineEvent("default");
            }
        }

        /// <summary>
        /// Puts all ten items into the trigger state at once.
        /// </summary>
        public void SetTriggered()
        {
            foreach (var jackpotItem in _jackpotItems)
            {
                jackpotItem.PostStateMachineEvent(JackpotAnimTriggerStateId);
            }
        }
    }
}
