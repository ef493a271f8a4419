/*
 * Supplies default settings for the frenzy countdown: node ids, the minutes-and-seconds text
 * format, the alert lead time in seconds, display state names and the ticking sound node.
 */
namespace TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config
{
    public class DefaultFrenzyCountdownConfig : IFrenzyCountdownConfig
    {
        public string CountdownHolderNodeId { get; set; } = "top_panel";
        public string CountdownTextNodeId { get; set; } = "timer_frenzy";
        public string CountdownTimerFormat { get; set; } = "{0:D2}:{1:D2}";
        /// <summary>
        /// Seconds before expiry at which the alert fires; the controller subtracts this from the
        /// computed end time.
        /// </summary>
        public int CountdownAlertThreshold { get; set; } = 10;
        
        public string CountdownDefaultState { get; set; } = "show";
        public string CountdownAlertState { get; set; } = "alert";
        public string CountdownExpiredState { get; set; } = "expired";
        
        public string CountdownTickingSoundNodeId { get; set; } = "fz_timer";
    }
}
