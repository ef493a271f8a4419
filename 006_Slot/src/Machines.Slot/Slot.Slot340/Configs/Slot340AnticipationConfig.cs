/*
 * Default values for the anticipation effect: a holder name, spin timing values, and separate reel
 * rules for free spins and frenzy. The per-reel arrays and the calculator reel lists describe the
 * same reels, so each pair must be changed together.
 */
namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    using System.Collections.Generic;
    using TelmeRia.Shared.Slot.Anticipation.Calculator;
    using TelmeRia.Shared.Slot.Anticipation.Config;

    public class Slot340AnticipationConfig : IAnticipationConfig
    {
        public string Holder { get; set; } = "anticipators";
        public int SpinSpeed { get; set; } = 20;
        public int Duration { get; set; } = 2000;
        public int AccelerationDuration { get; set; } = 1200;
        public int ReelStopDelay { get; set; } = 200;

        /// <summary>
        /// ReelIndexes 0, 2 and 4 are the reels whose entries are 1 in FreeSpinsScattersOnReel.
        /// </summary>
        public ManualReelCalculatorConfig FreeSpinsManualReelCalculatorConfig { get; private set; } =
            new ManualReelCalculatorConfig
            {
                IconCountLimit = new Range(2, 3),
                ReelIndexes = new List<int> { 0, 2, 4 }
            };

        /// <summary>
        /// One entry per reel across five reels; 1 marks reels 0, 2 and 4, the same reels listed in
        /// FreeSpinsManualReelCalculatorConfig.
        /// </summary>
        public int[] FreeSpinsScattersOnReel { get; private set; } =
            { 1, 0, 1, 0, 1 };


        /// <summary>
        /// Only reels 0 and 4 are marked, the same reels listed in
        /// FrenzyManualReelCalculatorConfig.
        /// </summary>
        public int[] FrenzyScattersOnReel { get; private set; } =
            { 1, 0, 0, 0, 1 };

        public ManualReelCalculatorConfig FrenzyManualReelCalculatorConfig { get; private set; } =
            new ManualReelCalculatorConfig
            {
                IconCountLimit = new Range(1, 2),
                ReelIndexes = new List<int> { 0, 4 }
            };
    }
}
