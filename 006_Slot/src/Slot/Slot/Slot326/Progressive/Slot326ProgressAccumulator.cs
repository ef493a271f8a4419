/*
 * Chest accumulator whose update and activate animations depend on whether the step changed since
 * the previous state. The step fields and the Steps list come from the base class.
 */
using Autofac;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot237.Progress.Accumulator;
using TelmeRia.Slot.SlotCommon.Slot237;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot326.Progressive
{
    public class Slot326ProgressAccumulator : Slot237ProgressAccumulator
    {
        /// <summary>
        /// Counts as updated only when the step moved to a non-zero step; e.g. 1 to 2 is updated,
        /// while staying at 2 or moving 3 to 0 is not.
        /// </summary>
        public override bool IsUpdatedState => _prevStep != _currentStep && _currentStep != 0;

        public Slot326ProgressAccumulator(
            ISlotSceneProvider slotSceneProvider,
            ISlot237ChestConfig accumulatorConfig,
            int accumulatorId) : base(slotSceneProvider, accumulatorConfig, 
            accumulatorId)
        {
        }

        public override AbstractIntervalAction GetUpdateAction()
        {
            // The update animation plays only when the step stayed the same; on a change this
            // returns empty and the change animation is left to GetActivateAction.
            if (_currentStep == _prevStep)
                return Steps.Value[_currentStep].UpdateAnimation;
            
            return new EmptyIntervalAction();
        }

        public override AbstractIntervalAction GetActivateAction()
        {
            // Past the last step nothing plays, which keeps the index inside Steps.
            if (_currentStep >= Steps.Value.Count)
                return new EmptyIntervalAction();

            AbstractIntervalAction updateAction = new EmptyIntervalAction();            
            if (IsUpdatedState)
                updateAction = Steps.Value[_currentStep].AnimAction;
            
            // The change animation, or an empty one, runs alongside the step's activate action.
            return new ParallelInterval(updateAction, Steps.Value[_currentStep].ActivateAction);
        }
    }
}
