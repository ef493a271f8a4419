/*
 * Holds progression tuning values as settable properties with defaults: a scatter reel range from
 * 1 to 4, a bowl threshold of 5, two animation delays and a win state string.
 */
namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384ProgressionGameConstants
    {
        public int ScatterStartReelId { get; set; } = 1;
        public int ScatterEndReelId { get; set; } = 4;
        public int BowlWinStateThreshold { get; set; } = 5;
        public int FlyAnimationDelay { get; set; } = 1200;
        public int WinAnimationDelay { get; set; } = 650;
        public string AwardedWinState { get; set; } = "5_2";
    }
}
