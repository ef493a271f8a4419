/*
 * String ids grouped by region, plus format patterns that build numbered ids from an index. All
 * members are const strings, so their values are compiled into each calling assembly and a change
 * needs those assemblies rebuilt. Most values are lower snake case, while totalWin, miniMapBtn and
 * buttonId are camel case.
 */
namespace TelmeRia
{
    public static class DefaultSlotIds
    {
        #region Templates

        /// <summary>
        /// Each pattern has one {0} placeholder for string.Format. For example,
        /// string.Format(ReelPattern, 2) gives reel_2, and string.Format(SlotPattern, 0) gives
        /// slot_0, the same string as MainSlot below.
        /// </summary>
        public const string SlotPattern = "slot_{0}";
        public const string StepPattern = "step_{0}";
        public const string ReelPattern = "reel_{0}";
        public const string ItemPattern = "item_{0}";
        public const string IconPattern = "icon_{0}";
        public const string CoinsPattern = "coins_{0}";
        public const string BlockPattern = "block_{0}";
        public const string LockPattern = "lock_{0}";
        public const string FeaturePattern = "feature_{0}";
        #endregion

        #region Common
        #region ReSpin

        public const string ReSpinPanel = "respin_panel";
        public const string ReSpinSlot = "respin_slot";
        public const string ReSpin = "respin";
        public const string WildReSpins = "wild_respins";
        #endregion

        #region Wild
        public const string Wild = "wild";
        #endregion

        #region Regular


        public const string Regular = "regular";
        public const string RegularSlot = "regular_slot";
        #endregion

        #region FreeSpins

        /// <summary>
        /// fs is also the prefix of FreeSpinsBackground and of the fs_txt and fs_counter_txt text
        /// fields, while FreeSpinsSlot further down uses free_spins_reels instead.
        /// </summary>
        public const string FreeSpins = "fs";
        public const string FreeSpinsBackground = "fs_bg";
        #endregion

        #region LuckyReel

        public const string LuckyReel = "lucky_reel";
        #endregion

        #region CommonSlots

        public const string FreeSpinsSlot = "free_spins_reels";
        public const string Indicator = "indicator";
        /// <summary>
        /// Equal to SlotPattern formatted with 0, so an id built from index 0 and MainSlot are the
        /// same string.
        /// </summary>
        public const string MainSlot = "slot_0";
        #endregion
        #endregion

        #region Backgrounds
        public const string Background = "bg";
        public const string Blackout = "blackout";
        #endregion

        #region JackpotPanelSlot

        public const string CoinsTextField = "coins_txt";
        public const string CoinsRandomWildIconHolder = "coins_random_wild_icon_holder";
        public const string TotalWin = "totalWin";
        public const string TotalWinTextField = "totalwin_txt";
        #endregion

        #region Flying_Icons_Animations

        /// <summary>
        /// Fly is the bare id. FlyPattern adds an index, giving fly_3 for 3.
        /// </summary>
        public const string Fly = "fly";
        public const string FlyPattern = "fly_{0}";
        public const string FlyHolder = "fly_holder";
        public const string FlyTarget = "fly_target";

        #endregion

        #region ProgressBarSlot

        /// <summary>
        /// Pick these by value: ProgressBar is progress, while progress_bar belongs to
        /// ProgressBarHolder.
        /// </summary>
        public const string ProgressBar = "progress";
        public const string ProgressEffect = "progress_effect";
        public const string ProgressBarHolder = "progress_bar";
        public const string ProgressTextField = "progress_txt";
        public const string ProgressAnimation = "progress_anim";
        public const string ProgressBarAnimation = "progress_bar_anim";

        #endregion

        #region WinJackpotSlot

        #region Jackpots
        public const string JackpotAmountField = "jp_txt";
        public const string Jackpot = "jackpot";
        public const string JackpotPanel = "jackpot_panel";
        public const string SlotTopPanel = "slot_top_panel";

        public const string SocialJackpot = "social_jackpot";
        public const string SocialJp = "social_jp";
        /// <summary>
        /// Three jackpot patterns with distinct prefixes. Index 1 gives jackpot_item_1, jackpot_1
        /// and any_jackpot_1 respectively, and only JackpotPattern produces the fixed ids below.
        /// </summary>
        public const string JackpotItemPattern = "jackpot_item_{0}";
        public const string JackpotPattern = "jackpot_{0}";
        public const string AnyJackpotPattern = "any_jackpot_{0}";

        /// <summary>
        /// These six equal JackpotPattern formatted with 0 through 5. An index of 6 or more has no
        /// fixed constant and must be built from the pattern.
        /// </summary>
        public const string Jackpot0 = "jackpot_0";
        public const string Jackpot1 = "jackpot_1";
        public const string Jackpot2 = "jackpot_2";
        public const string Jackpot3 = "jackpot_3";
        public const string Jackpot4 = "jackpot_4";
        public const string Jackpot5 = "jackpot_5";
        #endregion
        #endregion

        #region FreeSpinsInfoSlot

        #region FreeSpinInfo
        public const string FreeSpinsTextField = "fs_txt";
        /// <summary>
        /// TextField is the bare txt id. The other text-field ids in this group end in _txt.
        /// </summary>
        public const string TextField = "txt";
        public const string PointsTextField = "points_txt";
        public const string DigitalTextField = "digital_txt";
        public const string FsCounterTextField = "fs_counter_txt";
        #endregion

        #region Bonus_Holder_With_Symbol
        public const string SymbolTextField = "symbol_txt";
        #endregion

        #region Bonus_Holder_With_Social
        public const string SocialTextField = "social_txt";
        #endregion

        #region Bonus_Holder_With_Player_Name
        public const string PlayerNameTextField = "player_name_txt";
        #endregion

        #region SuperRewardCounter & ReSpin_Counter
        /// <summary>
        /// ValueTextField puts txt first as txt_value, unlike the _txt ids above. TextPattern gives
        /// text_0, text_1 and so on.
        /// </summary>
        public const string ValueTextField = "txt_value";
        public const string Value = "value";
        public const string TextPattern = "text_{0}";
        #endregion
        #endregion

        #region BonusGameSlot
        public const string SymbolHolder = "symbol_holder";
        public const string BonusHolder = "bonus_holder";
        public const string ReelHolder = "reel_holder";
        public const string WildHolder = "wild_holder";
        public const string Flower = "flower";
        public const string Dragon = "dragon";
        public const string Key = "key";
        #endregion

        #region FortuniumSlot
        public const string ProgressiveChest = "progressive_chest";
        /// <summary>
        /// ChestPattern builds chest_0, chest_1 and so on, while ProgressiveChest is a separate
        /// fixed id.
        /// </summary>
        public const string ChestPattern = "chest_{0}";
        public const string ChestUpgrade = "chest_upgrade";
        public const string ButtonUpgrade = "btn_upgrade";

        public const string InfoButton = "info_button";
        public const string TutorialArrow = "tutorial_arrow";
        public const string JackpotWinSound = "jackpot_win_sound";
        public const string WheelSpinSound = "wheel_spin_sound";
        public const string Up = "up";
        public const string Dis = "dis";

        #endregion

        #region TestSlot

        public const string MiniMapBtn = "miniMapBtn";
        #endregion

        #region NewWidgetsCommon

        public const string ButtonId = "buttonId";
        #endregion
        
        public const string Prize = "prize";
    }
}
