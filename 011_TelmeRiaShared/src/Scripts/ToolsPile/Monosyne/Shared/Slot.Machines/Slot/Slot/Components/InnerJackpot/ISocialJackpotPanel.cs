/*
 * Sets a dimmed state on the social jackpot panel from an int predicate and a state string.
 */
using System;

namespace TelmeRia.Slot.Components.InnerJackpot
{
    public interface ISocialJackpotPanel
    {
        void SetSocialJackpotPanelDimmedState(Func<int, bool> func, string state);
    }
}
