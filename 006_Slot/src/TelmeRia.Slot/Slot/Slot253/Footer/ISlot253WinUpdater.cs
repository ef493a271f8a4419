namespace TelmeRia.Slot.Slot.Slot253.Footer
{
    /// <summary>Puts the win of the response in the footer, or resets it.</summary>
    public interface ISlot253WinUpdater
    {
        void UpdateWin();
        void ResetWin();
    }
}
