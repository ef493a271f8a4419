namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    using System;
    using Monosyne.Scene.V3;
    using Slots.Common.Screen;

    /// <summary>
    /// A UI control that shows a countdown in its hours, minutes and seconds texts.
    /// </summary>
    public abstract class UiControlWithTimerBase : UiControl
    {
        protected abstract AbstractTextRendererNode TimerHours { get; }

        protected abstract AbstractTextRendererNode TimerMinutes { get; }

        protected abstract AbstractTextRendererNode TimerSeconds { get; }

        protected UiControlWithTimerBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>Shows the time that is left (whole hours, then minutes and seconds, two digits each).</summary>
        public void UpdateTimer(TimeSpan timeLeft)
        {
            if (timeLeft < TimeSpan.Zero)
            {
                timeLeft = TimeSpan.Zero;
            }

            TimerHours.TextRenderer.Text = ((int)timeLeft.TotalHours).ToString("00");
            TimerMinutes.TextRenderer.Text = timeLeft.Minutes.ToString("00");
            TimerSeconds.TextRenderer.Text = timeLeft.Seconds.ToString("00");
        }
    }
}
