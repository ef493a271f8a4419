namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data
{
    public enum StartSlotClosingStructureType
    {
        AutoClose,
        ButtonClose,
        ScreenPress,
        ButtonCloseNoStart,
        // closes on a press on the slot machine (guess: a screen press)
        SlotMachine = 10,
        // closes by itself while the state's action plays (guess: auto close)
        WhileStateAction = 11,
        // close button and screen press together (guess: button close)
        CompositeStructure = 12,
        // the whole start flow (value is a guess)
        FullFlow = 13,
        // the welcome free spins popup that closes on the first spin (value is a guess)
        WelcomeFreeSpinsFirstSpin = 14,
        // closes by itself after a delay, without the dynamic close (guess: auto close; value is a guess)
        DelayedClosingNoDynamicClose = 15,
        // slot 267's start popup, which slot 408 takes (guess: button close; value is a guess)
        Slot267 = 16,
        // the popup that animates in two steps and closes on its button (guess: button close; value is a guess)
        DoubleAnimated = 17,

        // the start popup that closes when the player presses its canvas: a press on the screen
        Canvas = ScreenPress
    }
}
