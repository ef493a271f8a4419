/*
 * Keys for a slot's dynamic assets. The first 25 members carry Value strings prefixed Art_,
 * Sound_, Font_ or Config_; a block of plain members follows with no string; Bonus has one again;
 * and the rest are aliases that reuse an earlier member's number and string. Numbers are implicit
 * from Preloader = 0, so each value depends on declaration order.
 */
namespace Slots.Common.Slot.DynamicAssets
{
    using Monosyne.Ext;

    public enum SlotDynamicAssetType
    {
        /// <summary>
        /// Preloader is 0 and the default; each later member without an initializer is one more
        /// than the member before it.
        /// </summary>
        [Value("Art_Loading")]
        Preloader,

        [Value("Sound_SlotPreloaderBgSound")]
        SlotPreloaderBgSound,

        [Value("Art_InfoTooltip")]
        InfoTooltip,

        [Value("Font_InfoTooltipAverageBet")]
        InfoTooltipAverageBetText,

        [Value("Art_StartSlot")]
        StartSlot,

        [Value("Art_Paytable")]
        Paytable,

        [Value("Sound_PaytableCloseButtonClick")]
        PaytableCloseButtonClick,

        [Value("Sound_PaytableOpenButtonClick")]
        PaytableOpenButtonClick,

        [Value("Art_FreeSpinsEndPopup")]
        EndFreeSpinsPopup,

        [Value("Font_FreeSpinsEndPopupText")]
        FreeSpinsEndPopupText,

        [Value("Sound_FreeSpinsEndPopupBgSound")]
        FreeSpinsEndPopupBgSound,

        [Value("Sound_FreeSpinsPopupEndButtonClick")]
        FreeSpinsPopupEndButtonClick,

        [Value("Art_FreeSpinsStartPopup")]
        StartFreeSpinsPopup,

        [Value("Font_FreeSpinsStartPopupText")]
        FreeSpinsStartPopupText,

        [Value("Sound_FreeSpinsStartPopupBgSound")]
        FreeSpinsStartPopupBgSound,

        [Value("Sound_FreeSpinsPopupWelcomeButtonClick")]
        FreeSpinsPopupWelcomeButtonClick,

        [Value("Sound_AutoSpinsMenuButtonClick")]
        AutoSpinMenuButtonClick,

        [Value("Sound_BetDecreaseButtonClick")]
        BetDecreaseButtonClick,

        [Value("Sound_BetIncreaseButtonClick")]
        BetIncreaseButtonClick,

        [Value("Sound_SpinButtonClick")]
        SpinButtonClick,

        [Value("Sound_SpinStopButtonClick")]
        SpinStopButtonClick,

        [Value("Config_SlotIds")]
        SlotIds,

        [Value("Config_BonusGames")]
        BonusGames,

        [Value("Config_FastSpinConfigs")]
        FastSpinConfigs,

        /// <summary>
        /// ContentTemplates is 24, the last of the prefixed block, so FreeSpinsEndNoWin after it is
        /// 25.
        /// </summary>
        [Value("Config_ContentTemplates")]
        ContentTemplates,

        // asset types and the items of the dynamic-assets popups, named by their names
        FreeSpinsEndNoWin,
        StartButtonTemplate,
        PopupV3,
        Image,
        Text,
        FreeSpinsStart_Background,
        /// <summary>
        /// This alias equals 30, and FreeSpinsStart_AmountMessage continues from it to become 31,
        /// so the alias takes no number of its own.
        /// </summary>
        FREE_SPINS_START_POPUP_BACKGROUND = FreeSpinsStart_Background,
        FreeSpinsStart_AmountMessage,
        FreeSpinsStart_AppearSound,
        FreeSpinsStart_CloseButtonClickSound,
        FreeSpinsEnd_Background,
        FreeSpinsEnd_AmountMessage,
        FreeSpinsEnd_AppearSound,
        /// <summary>
        /// This member is 37, so Bonus is 38; inserting a member anywhere above shifts Bonus and
        /// every later implicit value.
        /// </summary>
        FreeSpinsEnd_CloseButtonClickSound,

        [Value("Art_Bonus")]
        Bonus,

        // the names the popups' controllers give the same assets
        [Value("Art_FreeSpinsEndPopup")]
        FreeSpinsEndPopup = EndFreeSpinsPopup,

        /// <summary>
        /// Each alias names its target, so it follows the target when numbers shift, and it repeats
        /// the target's Value string because attributes belong to each field, not to the shared
        /// number.
        /// </summary>
        [Value("Art_FreeSpinsEndPopup")]
        FreeSpinsEnd = EndFreeSpinsPopup,

        [Value("Art_FreeSpinsStartPopup")]
        FreeSpinsStartPopup = StartFreeSpinsPopup,

        [Value("Art_FreeSpinsStartPopup")]
        FreeSpinsStart = StartFreeSpinsPopup,

        /// <summary>
        /// FreeSpinsStartPopup, FreeSpinsStart and FreeSpinsPopup all equal StartFreeSpinsPopup,
        /// 12, and can't be told apart at run time.
        /// </summary>
        [Value("Art_FreeSpinsStartPopup")]
        FreeSpinsPopup = StartFreeSpinsPopup,

        [Value("Sound_PaytableOpenButtonClick")]
        PopupOpenSound = PaytableOpenButtonClick,

        [Value("Sound_PaytableCloseButtonClick")]
        PopupCloseSound = PaytableCloseButtonClick,

        [Value("Sound_BetIncreaseButtonClick")]
        Increase = BetIncreaseButtonClick,

        [Value("Sound_BetDecreaseButtonClick")]
        Decrease = BetDecreaseButtonClick,

        [Value("Sound_SpinButtonClick")]
        SpinClick = SpinButtonClick,

        [Value("Sound_SpinStopButtonClick")]
        StopClick = SpinStopButtonClick,

        /// <summary>
        /// PaytableBackToGame and PopupCloseSound both equal PaytableCloseButtonClick, 6, so a
        /// switch can hold only one case for the three.
        /// </summary>
        [Value("Sound_PaytableCloseButtonClick")]
        PaytableBackToGame = PaytableCloseButtonClick,

        [Value("Sound_FreeSpinsPopupEndButtonClick")]
        FreeSpinsClose = FreeSpinsPopupEndButtonClick,

        [Value("Sound_AutoSpinsMenuButtonClick")]
        AutoSpinsMenu = AutoSpinMenuButtonClick
    }
}
