namespace TelmeRia.Shared.Popups
{
    public enum PopupClosingStructureType
    {
        AutoClose,
        ButtonClose,
        AutoCloseWithButton,
        AREA,
        AfterAnimation,
        AnimationCompletionOnCloseButtonPress,
        Append,
        AutoPlay,
        BeforeAnimation,
        CloseAfterCoroutines,
        Closed,
        CollapsingWin,
        Combined,
        DefaultDelegate,
        DefaultWithNextPopup,
        EmojiifyPopErrorFix,
        Immediately,
        InstantClose,
        LogoAnimationCompletion,
        Merged,
        NoButton,
        None,
        NotAutoSet,
        Old,
        OnAnimation,
        Paytable,
        Regular,
        Separate,
        Separated,
        SeparatedAndBlockSpin,
        SeparatedAndSpinAllowed,
        SingleAction,
        Slot,
        Test,
        Window,
        WithTransitionBeforeStart,

        // other versions' names of the same closings
        BUTTON = ButtonClose,
        ByClick = ButtonClose,
        Click = ButtonClose,
        CloseWithButton = ButtonClose,
        ByCloseButtonOnly = ButtonClose,
        CloseAfterButtonClick = ButtonClose,
        SingleClick = ButtonClose,
        WithButton = ButtonClose,
        Autohide = AutoClose,
        // machines 367 and 414 name their own free spins popups' closings so: the start popup's controller that they
        // register is the AutoCloseWithButton one, the re-trigger popup's the AutoClose one
        ActionIndependent = AutoCloseWithButton,
        SeparatePopups = AutoCloseWithButton,
        ThemeAutoClose = AutoClose,
        Unskippable = AutoClose,
        // machine 367's re-spins popups: the start popup's controller that it registers is the ButtonClose one
        SingleStructure = ButtonClose,
        // the Maas machines' own names (367 and 414 jackpots, 349, 355, 361, 377, 401, 409 free spins, re-spins and
        // jackpot popups; guesses, nothing in the sources tells them apart): closed by the player (its button, the
        // button or the overlay, manually), as JackpotPopupModule's default; a visible timer closes it itself
        ConfirmAnyWay = ButtonClose,
        Default = ButtonClose,
        DeferredExceptForCollection = ButtonClose,
        Manual = ButtonClose,
        Monoblock = ButtonClose,
        Moscow = ButtonClose,
        SeparateButtonAndOverlay = ButtonClose,
        Sequential = ButtonClose,
        SkipCloseAnimation = ButtonClose,
        Slot401 = ButtonClose,
        Subscription = ButtonClose,
        Unite = ButtonClose,
        WithShowAndClosingScatIconAnimation = ButtonClose,
        WithShowOnly = ButtonClose,
        SeparateVisibleTimer = AutoClose,
        // machine 336's free spins and jackpot popups (Slot336FreeSpinsModule): each shown after the one before it is closed,
        // closed by its button (guess)
        NextAfterPreviousClosed = ButtonClose,
        OnlyNext = ButtonClose,
        // machine 336's re-spins end popup: it closes itself once its win has flown and counted (guess)
        ByFlyAndCount = AutoClose,
        // machine 354's re-spins start and end popups (Slot354ReSpinModule): closed by the player (guess)
        Extended = ButtonClose,
        // machine 376's free spins start, end win and end no-win popups (Slot376FreeSpinsModule): closed by the player, a
        // transition effect following (guess)
        TransitionEffect = ButtonClose
    }
}
