namespace TelmeRia.Shared.Popups
{
    public enum PopupClosingStructureType
    {
        AutoClose,
        ButtonClose,
        AutoCloseWithButton
    }
}
