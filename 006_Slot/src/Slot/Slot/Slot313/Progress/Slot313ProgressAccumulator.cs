/*
 * Reports a progress update only when the step has changed since the previous step and the new
 * step is not zero.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot286.Progressive;
using TelmeRia.Slot.SlotCommon.Slot237;

namespace TelmeRia.Slot.Slot.Slot313.Progress;

public class Slot313ProgressAccumulator : Slot286ProgressAccumulator
{
    /// <summary>
    /// Example: a step going from 0 to 1 counts as an update, while a step going from 2 back to 0
    /// does not.
    /// </summary>
    public override bool IsUpdatedState => _prevStep != _currentStep && _currentStep != 0;
    
    public Slot313ProgressAccumulator(IConditionProvider conditionProvider, ISlotSceneProvider slotSceneProvider, ISlot237ChestConfig accumulatorConfig, int accumulatorId) 
        : base(conditionProvider, slotSceneProvider, accumulatorConfig, accumulatorId)
    {
    }
}
