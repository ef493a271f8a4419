/*
 * One object provides the frenzy collect, countdown and fake-reel settings through three
 * interfaces. Collect timings, holder names and sound ids come first, then the countdown node ids,
 * display format and colour states.
 */
namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    using System.Collections.Generic;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.PlayMode.Countdown.Config;
    using TelmeRia.Slot.Slot.Slot340.Frenzy.FakeReels;

    public class Slot340FrenzyConfig : IFrenzyCollectConfig, IFrenzyCountdownConfig, IFrenzyFakeReelsConfig
    {
        // Frenzy collect behavior
        public int CollectIconId { get; set; } = 38;

        public int CollectDuration { get; set; } = 200;

        public int DelayBeforeCollect { get; set; } = 800;

        public string CollectHolder { get; set; } = "scatter_holder_target";

        public string CollectSoundId { get; set; } = "icon_38_sound";

        /// <summary>
        /// Composite format string. Index 3 gives "scatter_holder_3".
        /// </summary>
        public string ScatterHolderPattern { get; set; } = "scatter_holder_{0}";

        public int ScatterRespawnDelay { get; set; } = 100;

        public string ScatterRespawnSoundId { get; set; } = "fz_scatterUpdate";

        public int FooterWinDuration { get; set; } = 500;

        // Frenzy countdown behavior
        public string CountdownHolderNodeId { get; set; } = "timer";

        public string CountdownTextNodeId { get; set; } = "timer_frenzy";

        /// <summary>
        /// D1 and D2 set the minimum digit count, so the arguments 1 and 5 format as "1:05".
        /// </summary>
        public string CountdownTimerFormat { get; set; } = "{0:D1}:{1:D2}";

        public int CountdownAlertThreshold { get; set; } = 11;

        public string CountdownDefaultState { get; set; } = "green";

        public string CountdownAlertState { get; set; } = "red";

        public string CountdownExpiredState { get; set; } = "expired";

        public string CountdownTickingSoundNodeId { get; set; } = "fz_timer";

        /// <summary>
        /// No default value, so this stays null until a value is assigned.
        /// </summary>
        public List<List<int>> FakeReels { get; set; }
    }
}
