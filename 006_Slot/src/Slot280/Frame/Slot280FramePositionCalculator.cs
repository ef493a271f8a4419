/*
 * Yields at most one positioned item per response. When the IsFrameAvailable condition holds, the
 * item's ItemId is the response's GameStage minus one, so stage 1 maps to frame holder 0.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot280.Frame;

public class Slot280FramePositionCalculator : ISlot280PositionedItemCalculator
{
    private readonly ICondition _frameAvailableCondition;

    public Slot280FramePositionCalculator(IConditionProvider conditionProvider)
    {
        _frameAvailableCondition = conditionProvider.GetCondition<ICondition>("IsFrameAvailable");
    }
    
    public IEnumerable<Slot280PositionedItemInfo> GetPositionedItemsInfo(SpinResponse response)
    {
        // Because this method is an iterator, the condition is checked when the result is
        // enumerated, not when the method is called.
        if (_frameAvailableCondition.IsSatisfied())
        {
            yield return new Slot280PositionedItemInfo
            {
                ItemId = response.GameStage - 1
            };
        }
    }
}
