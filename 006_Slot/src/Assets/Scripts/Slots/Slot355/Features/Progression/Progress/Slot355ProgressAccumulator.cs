/*
 * Slot355 variant of the chest accumulator, bound to the scene node coil_{Index}. It picks step
 * animations from the previous and current step indexes kept by the base class.
 */
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot355.Features.Progression.Progress
{
    public class Slot355ProgressAccumulator : Slot237ProgressAccumulator
    {
        /// <summary>
        /// True only when the step changed and did not land on 0; a move to step 0 counts as not
        /// updated.
        /// </summary>
        public override bool IsUpdatedState => _prevStep != _currentStep && _currentStep != 0;
        protected override string AccumulatorSceneName => $"coil_{Index}";

        private const string CollectAnimation = "collect";
        private const int CollectAnimationDuration = 1_000;

        public Slot355ProgressAccumulator(
            ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig, int accumulatorId)
            : base(slotSceneProvider, accumulatorConfig, accumulatorId)
        {
        }

        /// <summary>
        /// Plays the previous step's collect animation; the parallel DelayAction keeps the action
        /// at least CollectAnimationDuration long.
        /// </summary>
        public override AbstractIntervalAction GetUpdateAction()
        {
            return new ParallelInterval(
                new DelayAction(CollectAnimationDuration),
                Steps.Value[_prevStep].GetStepAnimation(CollectAnimation));
        }

        public override AbstractIntervalAction GetActivateAction()
        {
            // When the step changed, the current step's update animation plays alongside its
            // activation.
            if (IsUpdatedState)
            {
                return new ParallelInterval(Steps.Value[_currentStep].UpdateAnimation,
                    Steps.Value[_currentStep].PlayActivateAnimation(200));
            }
            
            return Steps.Value[_currentStep].PlayActivateAnimation(200);
        }

        public override AbstractIntervalAction GetWinAction()
        {
            return Steps.Value[_currentStep].PlayActivateAnimation(2000);
        }
    }
}
