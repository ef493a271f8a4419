/*
 * Disposable lobby timer badge that updates from the remaining time, with a settable
 * days-before-countdown value and day rounding.
 */
using System;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon
{
    public interface ILobbyTimerBadge : IDisposable
    {
        int DaysBeforeCountDown { get; set; }
        bool RoundDaysToNearestInt { get; set; }
        AbstractNode Scene { get; }
        void UpdateTimer(TimeSpan timeLeft);
    }
}
