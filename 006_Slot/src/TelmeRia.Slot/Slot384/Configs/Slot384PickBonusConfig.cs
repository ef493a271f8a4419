/*
 * Collects fixed settings for a pick bonus played on a 25-cell board, numbered 0 to 24 in rows of
 * five. Scalar properties give node ids, a popup colour, delays and durations. The dictionaries
 * tie board positions to jackpot rewards and intro timings, tie reward types to prize strings, and
 * tie numeric mode ids 1 to 7 to bowl colour combinations. Nothing here is read from JSON; every
 * value comes from the code itself.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot384.Configs
{
    public class Slot384PickBonusConfig
    {
        public string BonusGameHolderNodeId => "miniGame_holder";

        public string WinPopupColor => "win";

        public int PopupDelay => 30000;

        public int MegaPopupDelay => 3000;

        public int NumberOfJackpotPanels => 4;

        public int WinBoxAnimationDuration => 500;

        /// <summary>
        /// Expression-bodied, so each read builds a new 25-item list; changes a caller makes to it
        /// are gone on the next read.
        /// </summary>
        public List<int> ButtonNodeCollection => new () {
                0, 1, 2, 3, 4,
                5, 6, 7, 8, 9,
                10, 11, 12, 13, 14,
                15, 16, 17, 18, 19,
                20, 21, 22, 23, 24
            };

        public int ParticleFlyDuration => 500;
        
        public int IntroDelay => 1500;
        public int GlowAnimationDelay => 3000;

        public int MegaWinBoardThreshold => 9;
        public int NoFlyDelay => 1500;
        
        /// <summary>
        /// Positions 2, 10, 14 and 22 are the middle cells of the top row, left column, right
        /// column and bottom row of the five-by-five board.
        /// </summary>
        public readonly Dictionary<int, Slot384RewardTypes> StaticJackpotPositions =
            new Dictionary<int, Slot384RewardTypes>
            {
                { 2, Slot384RewardTypes.Mini },
                { 10, Slot384RewardTypes.Minor },
                { 14, Slot384RewardTypes.Grand },
                { 22, Slot384RewardTypes.Major }
            };

        /// <summary>
        /// Has no entry for Mega, MegaReward or None, so indexing with those types throws
        /// KeyNotFoundException.
        /// </summary>
        public readonly Dictionary<Slot384RewardTypes, string> DoublePrizeMapping =
            new Dictionary<Slot384RewardTypes, string>
            {
                { Slot384RewardTypes.Coins, "prize_0_doubled" },
                { Slot384RewardTypes.Mini, "prize_1_doubled" },
                { Slot384RewardTypes.Minor, "prize_2_doubled" },
                { Slot384RewardTypes.Major, "prize_3_doubled" },
                { Slot384RewardTypes.Grand, "prize_4_doubled" },
                { Slot384RewardTypes.Multiplier, "prize_5_doubled" },
            };

        /// <summary>
        /// Keys are bowl colour values and values are control names; GreenRedBlue maps to
        /// red_green_blue, with the colour words in a different order from the enum name.
        /// </summary>
        public Dictionary<Slot384BowlColor, string> StartBonusControlNodeIdMapping { get; } =
            new Dictionary<Slot384BowlColor, string>()
            {
                { Slot384BowlColor.Blue, "blue" },
                { Slot384BowlColor.Green, "green" },
                { Slot384BowlColor.Red, "red" },
                { Slot384BowlColor.GreenBlue, "green_blue" },
                { Slot384BowlColor.GreenRed, "green_red" },
                { Slot384BowlColor.RedBlue, "red_blue" },
                { Slot384BowlColor.GreenRedBlue, "red_green_blue" }
            };

        /// <summary>
        /// Uses the same mode ids as GameMechanicsOrdering, and mode n resolves to the combined
        /// colour whose parts that table lists, e.g. mode 5 gives RedBlue.
        /// </summary>
        public Dictionary<int, Slot384BowlColor> StartBonusModeIdMapping { get; } =
            new Dictionary<int, Slot384BowlColor>
            {
                { 1, Slot384BowlColor.Blue },
                { 2, Slot384BowlColor.Green },
                { 3, Slot384BowlColor.Red },
                { 4, Slot384BowlColor.GreenBlue },
                { 5, Slot384BowlColor.RedBlue },
                { 6, Slot384BowlColor.GreenRed },
                { 7, Slot384BowlColor.GreenRedBlue }
            };
        
        /// <summary>
        /// Each list gives the single colours for a mode id in a fixed sequence; for example mode 6
        /// yields Green then Red.
        /// </summary>
        public Dictionary<int, List<Slot384BowlColor>> GameMechanicsOrdering { get; } = new Dictionary<int, List<Slot384BowlColor>>
        {
            { 1, new List<Slot384BowlColor>() { Slot384BowlColor.Blue } },
            { 2, new List<Slot384BowlColor>() { Slot384BowlColor.Green } },
            { 3, new List<Slot384BowlColor>() { Slot384BowlColor.Red } },
            { 4, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Blue } },
            { 5, new List<Slot384BowlColor>() { Slot384BowlColor.Red, Slot384BowlColor.Blue} },
            { 6, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Red} },
            { 7, new List<Slot384BowlColor>() { Slot384BowlColor.Green, Slot384BowlColor.Red, Slot384BowlColor.Blue } },
        };
        
        /// <summary>
        /// Green lists the four cells diagonal to the centre (6, 8, 16, 18); Red lists the twelve
        /// border cells left after removing the four jackpot cells in StaticJackpotPositions.
        /// </summary>
        public Dictionary<Slot384BowlColor, List<int>> GreenMechanicStaticPositions { get; } =
            new Dictionary<Slot384BowlColor, List<int>>()
            {
                { Slot384BowlColor.Green, new List<int>() { 6, 8, 16, 18 } },
                { Slot384BowlColor.Red, new List<int>() { 0, 1, 3, 4, 5, 9, 15, 19, 20, 21, 23, 24 } }
            };

        /// <summary>
        /// Nine multipliers in ascending order from 0.5 to 2.5.
        /// </summary>
        public List<double> FakeRewardSteps { get; } = new List<double>() { 0.5d, 0.8d, 0.9d, 1d, 1.2d, 1.4d, 1.5d, 1.6d, 2.5d };

        /// <summary>
        /// Keys are the Green cells from GreenMechanicStaticPositions, each paired with its own
        /// start delay.
        /// </summary>
        public Dictionary<int, int> GreenIntroAnimationConfig { get; } = new Dictionary<int, int>()
        {
            { 6, 1400 },
            { 8, 2450 },
            { 16, 1580 },
            { 18, 2630 }
        };

        /// <summary>
        /// Keys are the same twelve Red border cells; sorted by delay they walk clockwise round the
        /// border from cell 0 at 1150 to cell 5 at 8550, skipping the jackpot cells.
        /// </summary>
        public Dictionary<int, int> RedIntroAnimationConfig { get; } = new Dictionary<int, int>()
        {
            { 0, 1150 },
            { 1, 1750 },
            { 3, 3050 },
            { 4, 3600 },
            { 9, 4000 },
            { 19, 4650 },
            { 24, 4900 },
            { 23, 5650 },
            { 21, 7000 },
            { 20, 7450 },
            { 15, 7850 },
            { 5, 8550 },
        };

        /// <summary>
        /// Multiplier and Mega share prize_5, and None shares prize_0 with Coins, so the string
        /// alone does not identify the reward type.
        /// </summary>
        public Dictionary<Slot384RewardTypes, string> BoardItemRewardTypeMapping { get; } = new Dictionary<Slot384RewardTypes, string>
        {
            { Slot384RewardTypes.Coins, "prize_0"},
            { Slot384RewardTypes.Multiplier, "prize_5"},
            { Slot384RewardTypes.Mega, "prize_5"},
            { Slot384RewardTypes.MegaReward, "prize_6"},
            { Slot384RewardTypes.Mini, "prize_1"},
            { Slot384RewardTypes.Minor, "prize_2"},
            { Slot384RewardTypes.Major, "prize_3"},
            { Slot384RewardTypes.Grand, "prize_4"},
            { Slot384RewardTypes.None, "prize_0"}
        };

        /// <summary>
        /// Delays rise by 250 for each row down within a column (index mod 5); columns 0 to 3 start
        /// at 1400, 1900, 2400 and 2900, and column 4 starts at 3150. Cell 12, row 2 of column 2,
        /// gets 2400 + 2 * 250 = 2900.
        /// </summary>
        public Dictionary<int, int> MegaWinIntroAnimationConfig { get; } = new Dictionary<int, int>()
        {
            { 0, 1400 },
            { 5, 1650 },
            { 10, 1900 },
            { 15, 2150 },
            { 20, 2400 },
            { 1, 1900 },
            { 6, 2150 },
            { 11, 2400 },
            { 16, 2650 },
            { 21, 2900 },
            { 2, 2400 },
            { 7, 2650 },
            { 12, 2900 },
            { 17, 3150 },
            { 22, 3400 },
            { 3, 2900 },
            { 8, 3150 },
            { 13, 3400 },
            { 18, 3650 },
            { 23, 3900 },
            { 4, 3150 },
            { 9, 3400 },
            { 14, 3650 },
            { 19, 3900 },
            { 24, 4150 }
        };

        /// <summary>
        /// Besides the four jackpot tiers this list also includes Mega and MegaReward.
        /// </summary>
        public List<Slot384RewardTypes> JackpotRewardTypes = new List<Slot384RewardTypes>
        {
            Slot384RewardTypes.Mini, 
            Slot384RewardTypes.Minor,
            Slot384RewardTypes.Major, 
            Slot384RewardTypes.Grand,
            Slot384RewardTypes.Mega, 
            Slot384RewardTypes.MegaReward
        };
    }
}
