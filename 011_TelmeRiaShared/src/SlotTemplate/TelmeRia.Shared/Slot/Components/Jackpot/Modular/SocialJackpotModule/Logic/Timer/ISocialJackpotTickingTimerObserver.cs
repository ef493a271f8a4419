/*
 * Raises a parameterless Update event to subscribers of the ticking timer.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Timer
{
    using System;

    public interface ISocialJackpotTickingTimerObserver
    {
        event Action Update;
    }
}
