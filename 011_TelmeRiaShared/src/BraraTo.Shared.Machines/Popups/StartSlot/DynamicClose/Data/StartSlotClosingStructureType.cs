namespace TelmeRia.Shared.Popups.StartSlot.DynamicClose.Data
{
    public enum StartSlotClosingStructureType
    {
        AutoClose,
        ButtonClose,
        ScreenPress,
        ButtonCloseNoStart
    }
}
