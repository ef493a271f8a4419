/*
 * Two asset key enums. DynamicAssetsType is obsolete and has bare members, while DynamicAssetKey
 * gives each key a string in a Value attribute, except for the popup members at its end. In both
 * enums members take positional integer values, so inserting one in the middle shifts the integer
 * value of every member after it.
 */
using System;
using Monosyne.Ext;

namespace Slots.Common.API.Model {
  /// <summary>
  /// The attribute steers users to DynamicAssetKey. This enum has no Value strings, so only member
  /// names and positions identify entries.
  /// </summary>
  [Obsolete("Use approach with DynamicAssetKey to have ability to preload asset on application startup")]
  public enum DynamicAssetsType {
    /// <summary>
    /// Unknown is first, so it is the zero default.
    /// </summary>
    Unknown,
    HotToday,
    PrioritizeProductGenericPP,
    LootboxesOddsUrls,
    MemoryGameConfig,
    Preloader,
    PetBubbleChatConfig,
    Collectibles,
    CollectiblesChestType,
    ChestHistoryBackground,
    CraftingVideo,
    BottomPanelConfig,
    PetLevelUpBenefits,
    BoardGameConfig,
    OfferTimerSpinTrigger,
    InAppTimerSpinTrigger,
    PetWalkthrough,
    FirstTimeUX,
    InAppCTAButtonConfig,
    Challenges2,
    VegasDialogs,
    General,
  }

  /// <summary>
  /// The string in the Value attribute often differs from the member name, for example Album
  /// carries Collectibles and Rush carries Rush_Assets. Renaming a member therefore leaves its
  /// string unchanged.
  /// </summary>
  public enum DynamicAssetKey {
    [Value("palaceCommon")] PalaceCommon,
    [Value("palaceRoom")] PalaceRoom,
    [Value("palaceChapter")] PalaceChapter,
    /// <summary>
    /// Palace keys mix camelCase strings, such as palaceCommon, with Palace_-prefixed ones.
    /// </summary>
    [Value("Palace_Settings")] PalaceDynamicSettings,
    [Value("Palace_StikyLobbyIcon")] PalaceStikyLobbyIcon,
    [Value("Palace_Toga")] PalaceToga,
    [Value("Palace_RoomAnimatedItems")] PalaceAnimatedItems,

    [Value("externalBonusGame")] ExternalBonusGame,
    [Value("petCommonResources")] PetResources,
    [Value("aboutMenu")] AboutMenu,

    /// <summary>
    /// Album, AlbumSettings and AlbumVideos all use the Collectibles prefix rather than their
    /// member names.
    /// </summary>
    [Value("Collectibles")] Album,
    [Value("Collectibles_Settings")] AlbumSettings,
    [Value("Collectibles_Prolog")] AlbumVideos,

    [Value("Rush_Assets")] Rush,
    /// <summary>
    /// MazeWidget carries Maze and Maze carries Maze_Assets, so the member named Maze does not hold
    /// the string Maze.
    /// </summary>
    [Value("Maze")] MazeWidget,
    [Value("Maze_Assets")] Maze,

    [Value("XBlast")] XBlast,

    [Value("Slots_SlotsSupportedDynamicAssets")] SlotsWithDynamicAssets,

    [Value("Slots_game1001")] VellaTixAsset,

    [Value("Slots_SlotsBonusGames")] SlotsWithSupportedBonusGames,

    [Value("Slots_FastSpinConfig")] SlotsFastSpinConfig,
    [Value("Slots_game")] SlotsResources,
    [Value("Slots_common")] SlotsCommonAssets,

    [Value("LuluCbConfiguration")] LuluCbConfiguration,
    [Value("Snaps_Common")] Snaps,
    [Value("PrizeGame_Common")] PrizeGame,
    [Value("craftingCommon")] CraftingCommon,

    [Value("idomooLandingPage")] IdomooLandingPage,

    [Value("specialQuest")] SpecialQuest,
    [Value("Palace_BoardSpecialItems")] PalaceBoardSpecialItems,

    [Value("Tournaments_Assets")] Tournaments,
    [Value("LobbySidePanel_Assets")] LobbySidePanel,

    [Value("paymentRecoveryAwaiter")] PaymentRecoveryAwaiter,

    /// <summary>
    /// ReelTravelers carries AdventureQuests_ with a trailing underscore and nothing after it.
    /// </summary>
    [Value("AdventureQuests_")] ReelTravelers,

    [Value("Lobby_MarketingArea")] LobbyDynamicSettings,
    [Value("Widgets_Sidebar")] SidebarWidgets,
    [Value("FTUE_Assets")] FtueAssets,
    [Value("Pet_Common")] Pet,

    [Value("SlotIcons_Small")] SlotIcons_Small,
    [Value("SlotIcons_Tall")] SlotIcons_Tall,
    [Value("Rewards_Common")] RewardsCommon,
    [Value("vipCenterNewsFeed")] VipCenter,
    [Value("Rewards_DailyQuestPriority")] Rewards_DailyQuestPriority,
    [Value("Rewards_NewStorePriority")] Rewards_NewStorePriority,
    [Value("Rewards_GroupedSku")] Rewards_GroupedSku,
    [Value("BAQ_OrderOfCommands")] BAQAssets,
    [Value("BAQ_DelayToasterCommands")] BAQDelayToaster,

    [Value("Legions_Assets")] Legions,

    [Value("SkinSpin_Skins")] SkinSpin,
    [Value("SkinSpin_Names")] SkinSpinNames,
    [Value("SkinSpin_Tutorial")] SkinSpinTutorial,

    [Value("vault2Settings")] Vault2Settings,
    [Value("AndroidAppUpdate_UpdateSetting")] AndroidAppUpdate,

    /// <summary>
    /// CraftingDynamicSettings carries Crafting_Common, which differs from CraftingCommon's
    /// craftingCommon only in case and underscore.
    /// </summary>
    [Value("Crafting_Common")] CraftingDynamicSettings,

    [Value("NewStore_Assets")] NewStore,

    [Value("GameRoom_Assets")] GameRoom,
    [Value("GameRoom_MiniGamesIcons")] GameRoomMiniGamesIcons,
    [Value("DailyQuests_MissionIcons")] DailyQuestsMissionIcons,

    [Value("PrimePass_DRA")] PrimePass,

    [Value("SpotTheDiff_Assets")] SpotTheDiff,
    [Value("SpotTheDiff_MainPictures")] SpotTheDiffMainPictures,

    [Value("CoinDozer_Assets")] CoinDozer,

    [Value("PowerPlay_Assets")] PowerPlay,

    [Value("QuestCenter_Assets")] QuestCenter,

    [Value("Rewards_RewardQuestCenter")] Rewards_QuestCenter,

    [Value("questCenterChase")] QuestCenterChase,

    [Value("HatchingGifts_Assets")] HatchingGifts,

    [Value("DailyQuests_Extensions")] DailyQuests_Extensions,

    [Value("SlotFactory_Common")] SlotFactory,

    [Value("Palace_RooftopWelcomePopup")] PalaceRooftop_WelcomePopup,

    [Value("Collectibles_ExtraSet")] AlbumExtraSet,

    [Value("LobbyCustomization_Assets")] LobbyCustomization,
    [Value("LobbyCustomization_DRA")] LobbyCustomizationDRA,
    [Value("LobbyCustomization_Common")] LobbyCustomizationCommon,
    
    [Value("UltraBet_Assets")] UltraBet,

    [Value("PersonalOffers_DRA")] PersonalOffer,

    /// <summary>
    /// SkinSpinV2 carries SkinSpin_SkinsV2, a separate key from SkinSpin's SkinSpin_Skins.
    /// </summary>
    [Value("SkinSpin_SkinsV2")] SkinSpinV2,

    [Value("BetIndex_Assets")] BetIndex,

    [Value("LoyaltyProgram_DRA")] LoyaltyProgramDRA,
    [Value("LoyaltyProgram_Assets")] LoyaltyProgram,
    
    [Value("Rewards_PrizePursuitWidget")] Rewards_PrizePursuitWidget,

    // the slots' dynamic-assets popups, named by their names
    FreeSpins_Popup,
    /// <summary>
    /// From FreeSpins_Popup onward, members have no Value attribute, unlike every member above
    /// them.
    /// </summary>
    FreeSpins_Popup_Base,
    SlotInfoTooltip,
    Paytable,
    PaytableDefault,
    StartSlotPopupBackground
  }
}
