namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data
{
    public enum StartSlotClosingStructureType
    {
        AutoClose,
        ButtonClose,
        ScreenPress,
        ButtonCloseNoStart,

        // the start popup that closes when the player presses its canvas: a press on the screen
        Canvas = ScreenPress
    }
}
