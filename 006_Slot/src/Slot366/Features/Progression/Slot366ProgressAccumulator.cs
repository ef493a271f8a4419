/*
 * Chest accumulator for the scene item named item_ followed by its index. An update plays the
 * collect animation of the previous step. Activation plays the current step's activate animation,
 * run in parallel with that step's update animation when the step changed to a non-zero value. The
 * win action is an empty action, so nothing plays on a win.
 */
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot366.Features.Progression
{
    public class Slot366ProgressAccumulator : Slot237ProgressAccumulator
    {
        private const string CollectAnimation = "collect";
        private const int ActivateDuration = 200;

        /// <summary>
        /// Example: a move from step 1 to step 2 counts as updated, while staying on step 2 or
        /// moving to step 0 does not.
        /// </summary>
        public override bool IsUpdatedState => _prevStep != _currentStep && _currentStep != 0;

        public Slot366ProgressAccumulator(
            ISlotSceneProvider slotSceneProvider,
            ISlot237ChestConfig accumulatorConfig,
            int accumulatorId)
            : base(slotSceneProvider, accumulatorConfig, accumulatorId)
        {
        }

        /// <summary>
        /// Example: index 3 gives the scene name item_3.
        /// </summary>
        protected override string AccumulatorSceneName => $"item_{Index}";

        public override AbstractIntervalAction GetUpdateAction()
        {
            // This uses the previous step's entry, so it animates the state being left rather than
            // the new one.
            return Steps.Value[_prevStep].GetStepAnimation(CollectAnimation);
        }

        public override AbstractIntervalAction GetActivateAction()
        {
            if (IsUpdatedState)
            {
                return new ParallelInterval(
                    Steps.Value[_currentStep].UpdateAnimation,
                    Steps.Value[_currentStep].PlayActivateAnimation(ActivateDuration));
            }
            return Steps.Value[_currentStep].PlayActivateAnimation(ActivateDuration);
        }

        public override AbstractIntervalAction GetWinAction()
        {
            return new EmptyIntervalAction(0);
        }
    }
}
