using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    /// <summary>Makes the animation of the Slot221 cash icons on the reels.</summary>
    public interface ISlot221CashIconAnimationController
    {
        AbstractIntervalAction CreateAnimation(IList<Slot221CashIconAnimationModel> iconsData);
    }
}
