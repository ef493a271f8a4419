/*
 * Returns the jackpot popup as an ordered list of interval actions.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot264.Jackpot
{
    public interface IJackpotWinPopupController
    {
        IList<AbstractIntervalAction> GetJackpotPopupSequence();
    }
}
