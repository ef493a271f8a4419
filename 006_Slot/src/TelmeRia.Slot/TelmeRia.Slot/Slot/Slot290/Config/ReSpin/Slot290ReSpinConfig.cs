using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.Config.ReSpin
{
    /// <summary>
    /// Respins settings of slot 290: the respins engines, the reel stop delays (ms), the slow down of the last
    /// reels, and the win box animations.
    /// </summary>
    public class Slot290ReSpinConfig
    {
        public List<int> EngineIndexes { get; set; } = new List<int> { 1 };

        public int ReelStopMinDelay { get; set; } = 100;
        public int ReelStopMaxDelay { get; set; } = 300;

        /// <summary>The reels (width) and lines (height) from the second reel on that slow down on the last stop.</summary>
        public Slot290SlowDownArea SlowDownArea { get; set; } = new Slot290SlowDownArea { Width = 3, Height = 3 };
        public float SlowDownVelocityY { get; set; } = 1000;
        public float SlowDownMaxVelocityY { get; set; } = 1000;
        public int SlowDownVelocityDuration { get; set; } = 300;
        public int SlowDownDuration { get; set; } = 1500;

        public int IncrementWinBoxDelay { get; set; } = 500;
        public int CashPayOutSoundDelay { get; set; } = 300;
        public int AddWinAmountAnimDuration { get; set; } = 500;

        public int RespinRecoveryDelay { get; set; } = 1000;
    }

    public class Slot290SlowDownArea
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
