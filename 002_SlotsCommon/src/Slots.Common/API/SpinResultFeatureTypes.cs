namespace Slots.Common.API
{
    /// <summary>
    /// Types of spin result features.
    /// </summary>
    public class SpinResultFeatureTypes
    {
        /// <summary>
        /// Spin result feature name for active game zones.
        /// </summary>
        public const string ActiveGameZonesFeatureName = "ACTIVE_ZONES_FEATURE";

        /// <summary>
        /// Spin result feature name for additional items.
        /// </summary>
        public const string AdditionalItemsFeatureName = "ADDITIONAL_ITEMS";

        /// <summary>
        /// Spin result feature name for the signalr avarage bet.
        /// </summary>
        public const string AverageBetFeatureName = "AVERAGE_BET";

        public const string MinBetFeatureName = "MIN_BET";

        /// <summary>
        /// Spin result feature name for Bingo.
        /// </summary>
        public const string BingoFeatureName = "BINGO";

        /// <summary>
        /// Spin result feature name for retrieving info about active character boost.
        /// </summary>
        public const string BonusBoostFeatureName = "BONUS_BOOST_FEATURE";

        /// <summary>
        /// Spin result feature name for Book slot.
        /// </summary>
        public const string BookFeatureName = "BOOK";

        /// <summary>
        /// Spin result feature name for count special features like legandary monkey in mystery.
        /// </summary>
        public const string CountFeatureName = "COUNT_FEATURE";

        /// <summary>
        /// Spin result feature name for currency balance.
        /// </summary>
        public const string CurrencyBalanceFeatureName = "CURRENCY_BALANCE";

        /// <summary>
        /// Spin result feature name for denomination.
        /// </summary>
        public const string DenominationFeatureName = "DENOMINATION_FEATURE";

        /// <summary>
        /// Spin result feature name for denomination paytable.
        /// </summary>
        public const string DenominationPaytableFeatureName = "DENOMINATION_PAYTABLE";

        /// <summary>
        /// Spin result feature name for scoring domino.
        /// </summary>
        public const string DominoFeatureName = "DOMINO_FEATURE";

        /// <summary>
        /// Spin result feature name for the dyanmic icon.
        /// </summary>
        public const string DynamicIconFeatureName = "DYNAMIC_ICON";

        /// <summary>
        /// Spin result feature name for the signalr maximum avaiable bets.
        /// </summary>
        public const string DynamicMaxBetFeatureName = "DYNAMIC_MAX_BETS";

        /// <summary>
        /// Spin result feature name for the transfer dyanmic icon.
        /// </summary>
        public const string TransferDynamicIconFeatureName = "TRANSFER_DYNAMIC_ICON";

        /// <summary>
        /// Spin result feature name for the fallen multi icons.
        /// </summary>
        public const string FallenIconsFeatureName = "MULTI_FALLEN_ICONS";

        /// <summary>
        /// Spin result feature name for the feature bet.
        /// </summary>
        public const string FeatureBetName = "FEATURE_BET_MULTIPLIER";

        /// <summary>
        /// Spin result feature name for the total bet.
        /// </summary>
        public const string TotalBetName = "TOTAL_BET_MULTIPLIER";

        /// <summary>
        /// Spin result feature name for the growing icon.
        /// </summary>
        public const string GrowingIconFeatureName = "GROWING_ICON_FEATURE";

        /// <summary>
        /// Spin result feature name for the free spin features win.
        /// </summary>
        public const string FreeSpinFeaturesWin = "FREE_SPIN_FEATURES_WIN";

        /// <summary>
        /// Spin result feature name for the free spin features next feature.
        /// </summary>
        public const string FreeSpinFeaturesNextFeature = "FREE_SPIN_FEATURES_NEXT_FEATURE";

        /// <summary>
        /// Spin result feature name for the free spin features free spins won.
        /// </summary>
        public const string FreeSpinFeaturesFreeSpinsWon = "FREE_SPIN_FEATURES_FREESPINS_WON";

        /// <summary>
        /// Spin result feature name for the icons information.
        /// </summary>
        public const string IconsInfoFeatureName = "ICONS_INFO";

        /// <summary>
        /// Spin result feature name for the game zone win index.
        /// </summary>
        public const string GameZoneWinIndexFeatureName = "GAME_ZONE_WIN_INDEX";

        /// <summary>
        /// Spin result feature name for the mapping feature.
        /// </summary>
        public const string MappingFeatureName = "MAPPING_FEATURE";

        /// <summary>
        /// Spin result feature name for the free spins information.
        /// </summary>
        public const string FreeSpinsInfoFeatureName = "FREE_SPINS_INFO";

        /// <summary>
        /// Spin result feature name for the jackpot boost.
        /// </summary>
        public const string JackpotBoostFeatureName = "JACKPOT_BOOST";

        /// <summary>
        /// Spin result feature name for the signalr jackpot.
        /// </summary>
        public const string JackpotFeatureName = "JACKPOTS";

        public const string PersonalJackpotPrizePoolsFeatureName = "PERSONAL_JACKPOTS_PRIZE_POOLS";

        /// <summary>
        /// Spin result feature name for the jackpot on the game field feature.
        /// </summary>
        public const string JackpotOnGameFieldFeatureName = "JACKPOT_ON_GAME_FIELD";

        /// <summary>
        /// Spin result feature name for the jackpot win.
        /// </summary>
        public const string JackpotWinFeatureName = "JACKPOT_WIN";

        /// <summary>
        /// Spin result feature name for the cumulative jackpot.
        /// </summary>
        public const string CumulativeJackpotsName = "CUMULATIVE_JACKPOTS";

        /// <summary>
        /// Spin result feature name for the cumulative jackpot increased progresses.
        /// </summary>
        public const string CumulativeJackpotsIncreasedProgressesName = "CUMULATIVE_JACKPOTS_INCREASED_PROGRESSES";

        /// <summary>
        /// Spin result feature name for the cumulative jackpot wins.
        /// </summary>
        public const string CumulativeJackpotsWinsName = "CUMULATIVE_JACKPOTS_WINS";

        /// <summary>
        /// Spin result feature name for the cumulative jackpot expected wins.
        /// </summary>
        public const string JackpotsExpectedWinsName = "CUMULATIVE_JACKPOTS_EXPECTED_WINS";

        /// <summary>
        /// Spin result feature name for the re spin number.
        /// </summary>
        public const string CurrentReSpinsNumberName = "CURRENT_RESPIN_NUMBER";

        /// <summary>
        /// Spin result feature name for last denomination.
        /// </summary>
        public const string LastDenominationFeatureName = "LAST_DENOMINATION";

        /// <summary>
        /// Spin result feature name for Lock It Link features.
        /// </summary>
        public const string LockItLinkFeatureName = "STACKED_ICONS";

        /// <summary>
        /// Spin result feature name for the tile map feature.
        /// </summary>
        public const string TileMapFeatureName = "MAP_FEATURE_MAP_STATE";
        
        /// <summary>
        /// Spin result feature name for the tile map movement feature.
        /// </summary>
        public const string TileMapMovementFeatureName = "MAP_FEATURE_MOVES_RESULT";

        /// <summary>
        /// Spin result feature name for Monopoly feature.
        /// </summary>
        public const string MonopolyFeatureName = "BOARD_GAME";

        /// <summary>
        /// Spin result feature name for Multi-Wheel feature.
        /// </summary>
        public const string MultiWheelFeatureName = "BETS_REEL_WHEEL_FEATURE";

        /// <summary>
        /// Spin result feature name for the reel nudging feature.
        /// </summary>
        public const string ReelNudgingFeatureName = "NUDGING_ICONS";

        public const string ProgressFeatureName = "PROGRESS_FEATURE";

        public const string DefaultProgressFeatureName = "DEFAULT_PROGRESS_FEATURE";

        /// <summary>
        /// Spin result feature name for QuestFeature.
        /// </summary>
        public const string QuestFeatureName = "QUEST_FEATURE";

        /// <summary>
        /// Spin result feature name for the random feature.
        /// </summary>
        public const string RandomFeatureName = "FALLEN_BALLS";

        /// <summary>
        /// Spin result feature name for ReelAnticipationFeature.
        /// </summary>
        public const string ReelAnticipationFeatureName = "REEL_ANTICIPATION_FEATURE";

        /// <summary>
        /// Spin result feature name for reels movement
        /// </summary>
        public const string ReelMovementFeatureName = "REEL_MOVEMENT_FEATURE";

        /// <summary>
        /// Spin result feature name for the special icons win feature.
        /// </summary>
        public const string SpecialIconsWinFeatureName = "SPECIAL_ICONS_WIN";

        /// <summary>
        /// Spin result feature name for the signalr spin multiplier.
        /// </summary>
        public const string SpinMultiplierFeatureName = "WIN_MULTIPLIER";

        /// <summary>
        /// Spin result feature name for the spread icons feature.
        /// </summary>
        public const string SpreadIconsFeatureName = "SPREAD_ICONS";

        /// <summary>
        /// Spin result feature name for super free spins features.
        /// </summary>
        public const string SuperFreeSpinsFeatureName = "SUPER_FREE_SPINS";

        /// <summary>
        /// Spin result feature name for divine wheel feature.
        /// </summary>
        public const string DivineWheelFeatureName = "DIVINE_WHEEL_FEATURE";

        /// <summary>
        /// Spin result feature name for wheel feature.
        /// </summary>
        public const string WheelFeatureName = "WHEEL_FEATURE";

        /// <summary>
        /// Spin result feature name for explosive icons feature. Mines (Minesweeper seed)
        /// </summary>
        public const string ExplosiveIconsFeatureMinesName = "EXPLOSIVE_ICONS_FEATURE_MINES";

        public const string StickyIconsByBetFeatureName = "STICKY_ICONS_BY_BET";

        public const string StickyIconsFeatureName = "STICKY_ICONS";

        public const string ProgressByBetFeatureName = "PROGRESS_FEATURE_BY_BET";

        public const string PerReelProgressByBetFeatureName = "PER_REEL_PROGRESS_FEATURE_BY_BET";

        public const string TransferIconsFeatureName = "TRANSFER_ICONS_ON_GAME_FIELD";

        public const string ExternalBonusGameFeatureName = "EXTERNAL_BONUS_GAME";

        public const string MiniGameFreeSpinsWithWildsFeatureName = "MINI_GAME_CHOICES";

        public const string ItemsOnReelsByBetFeatureName = "ITEMS_ON_REELS_BY_BET";

        public const string ProgressivePrizes = "PROGRESSIVE_PRIZES";

        /// <summary>
        /// Spin result feature name for the SocialJackpotFeature
        /// </summary>
        public const string SocialJackpotFeatureName = "COMMUNAL_JACKPOT_FEATURE";

        public const string PuzzleItemsFeature = "EL_DORADO_PUZZLE_ITEMS_FEATURE";

        public const string GoldenKiteBonusFeature = "GOLDEN_KITE_BONUS_FEATURE";

        /// <summary>
        /// Name of the spin result feature containing next respin mode id
        /// </summary>
        public const string NextReSpinModeId = "NEXT_RESPIN_MODE_ID";
        
        /// <summary>
        /// The feature name for Frenzy game
        /// </summary>
        public const string FrenzyFeature = "FRENZY_MODE";

        /// <summary>
        /// Spin result feature name of the Weekly Social Jackpot Special event.
        /// </summary>
        public const string CommunalJackpotBonusFeature = "COMMUNAL_JACKPOT_BONUS_FEATURE";

        /// <summary>
        /// A spin result fearture name determining what type of win animation to be played.
        /// </summary>
        public const string GridWinProcessOrderFeature = "GRID_WIN_PROCESS_ORDER_FEATURE";
    }
}
