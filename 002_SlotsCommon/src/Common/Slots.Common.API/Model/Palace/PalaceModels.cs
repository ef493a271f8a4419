using Monosyne.Ext;

namespace Slots.Common.API.Model.Palace
{
    public static class PalaceConstants
    {
        public const int AdditionalDelayForItemPurchaseMessageReceiving     = 3000;
        public const int MaxCountOfRooftopHeroes                            = 10;
        public const int MaxCountOfLoadedRooms                              = 7;
        
        /// <summary>
        /// Duration of scroll between palace levels.
        /// </summary>
        public const int SrollBetweenLevelsDuration                         = 400;
        public const int RuleIdForBetRangesOfSlotSidePanel                  = 24;
        public const int MaxCountOfRegularItemsOnPP                         = 3;

        public const int BottomBlockerLevelFakeId                           = 0;
        public const int UnderContructionLevelFakeId                        = int.MaxValue - 1;
        public const int TopBlockerLevelFakeId                              = int.MaxValue;

        public const int TrophyItemLayer                                    = 1000;
        public const int SpecialItemsHighlightAnimationLayer                = 2000;
        public const int MaxCountOfCharactersInSingleRoom                   = 8;
        public const int MaxCountOfAnimatedItems                            = 30;
        
        
        // Pause between the special items animations
        public const int PauseInSpecialItemsAnimationQueue                  = 5000;

        // The animation when a new leaf is added
        public const int LeavesBarUpdateAnimationDuration                   = 1000;

        public const int LeavesBarAnimationBlockDuration                    = 1000;
        public const int WaitDurationForLeavesWalkthrough                   = 5000;

        public const int WaitDurationForRecovery                            = 2000;

        public const int TopPanelProgressBarUpdateDuration                  = 300;
        public const int TopPanelProgressBarTextChangeDuration              = 1300;
        
        public const int PalaceToasterScreenTimeMs                          = 5000;

        public const string MainBackgroundAssetName                         = "backBackgroundUrl";
        public const string SmallCloudAssetName                             = "middle0BackgroundUrl";
        public const string BigCloudAssetName                               = "middle1BackgroundUrl";
        public const string FrontBackGroundAssetName                        = "frontBackgroundUrl";
        
        public const string PrologueVideoUrl                                = "prologueVideoUrl";

        /// <summary>
        /// Walkthrough keys.
        /// </summary>
        public const string PalaceWalkthroughKey                            = "Palace-Entering-One-Time";
        public const string PalaceBonusWalkthroughKey                       = "Palace-Bonus-Round-One-Time";
        public const string PalaceDesignWalkthroughKey                      = "Palace-Design-Stage-One-Time";
        public const string PalaceLeavesWalkthroughKey                      = "Palace-Leaves-Bar";
    }

    public enum PalaceReachedStarsAmountType
    {
        [Value("cap")]
        Cap = 1,

        Unknown = 0
    }

    /// <summary>
    /// All targets of palace screen navigation controllers below
    /// </summary>
    public enum PalaceNavigationCommander
    {
        // Bottom & Top navigation buttons
        NavigationButtons,

        // Bet panel
        PanelButtons,

        // Palace level scroll nodes
        TouchScrollNode,
    }

    public enum PalaceNavigationCommanderBlockingFactor
    {
        // Call screen action is executed
        ScreenActionExecuting,

        // The favorite level is the first
        FirstLevel,

        // The favorite level is the last available 
        LastAvailableLevel,

        // Bonus panel is opened while building...
        BonusPanelOpened,

        // Top loading
        TopLoading,

        // Bottom loading
        BottomLoading,

        // Some action is running...
        // Bet panel actions should be blocked by navigation buttons scroll
        ItemsPanelActionIsExecuting,

        RooftopLevel,
    }

    /// <summary>
    /// This enumeration describes which level type is
    /// </summary>
    public enum PalaceLevelType
    {
        BottomBlocker,
        Default,
        TopBlocker,
        UnderConstruction,
        Rooftop
    }

    /// <summary>
    /// Reasons to hide items panel
    /// </summary>
    public enum PalacePanelBlockingFactor
    {
        ScreenControllerBlocking,

        ItemsHidingFactor,

        BonusPanelHandleLevelEntrance,

        BonusPanelScroll
    }

    /// <summary>
    /// These blocking factors describes all reasons to disable 
    /// building button in bottom bar over palace screen
    /// </summary>
    public enum PalaceBuildButtonBlockingFactor
    {
        FullUiBlocking,                 // All UI is disabled
        ItemsPanelVisibility,           // Items panel is opened
        RooftopCompleted,               // The last rooftop is completed
        SeasonCompleted,                // When palace is completed and user waits
    }

    public enum PalaceRoomChatTriggerType
    {
        [Value("start")]
        Start,              // When level just gets initialized

        [Value("buildGroup")]
        BuildGroup,         // When user finishes building a group and needs to wait

        [Value("end")]
        End,                // When level is completed
    }

    public enum PalaceBoardSpecialItemImageSize
    {
        Small,
        Big
    }

    public enum PalaceRoomItemType
    {
        Regular,
        Special,
        Trophy,
        Rooftop
    }

    public enum PalaceAutoOpenType
    {
        ScapesBoxItemReceived,
        TrophyItemReceived
    }

    public enum PalaceScrollSource
    {
        UserScroll,
        TargetNavigationScroll,
    }

    public enum CharacterWalkType
    {
        ShortLeft,
        ShortRight,
        LongLeft,
        LongRight
    }

    public enum CharacterAppearanceSide
    {
        Unknown,
        Left,
        Right,
    }

    // Reason to block get point button
    public enum GetGoldiesBtnBlockingFactors
    {
        SilentBlocking = 0,

        // All star storages are fully filled up
        MaxedOut,

        VisibleBlocking,

        BlockedWhenPalaceCompleted,

        // PP is disabled
        PpIsDisabled
    }


    public enum PalaceForceOpenMessageSource
    {
        RuleEngine,
        SlotSidePanel
    }

    public enum PalaceBuildAllRoomSelectionStrategy
    {
        CurrentRoom,
        CurrentOrRoomWithMaxAvailableForBuildItems,
    }

    public enum PalaceChapterType
    {
        REGULAR,
        BONUS,
        DESIGN,
        ROOFTOP
    }

    public enum PalaceSectionState
    {
        OPEN = 0,
        IN_PROGRESS = 1,
        READY_TO_DECORATE = 2,
        COMPLETED = 3,
        LOCKED = 4
    }

    public enum PalaceStarsRewardType
    {
        [Value("star")]
        Star,

        [Value("grayStar")]
        GrayStar
    }

    // Possible values: NONE, SMALL_PRIZE, GRAND_PRIZE_UPGRADE, GRAND_PRIZE
    public enum PalaceRooftopRewardType
    {
        [Value("NONE")] 
        None = 0,

        [Value("SMALL_PRIZE")]
        SmallPrize = 1,

        [Value("GRAND_PRIZE_UPGRADE")]
        GrandPrizeUpgrade = 2,

        [Value("GRAND_PRIZE")] 
        GrandPrize = 3
    }
}
