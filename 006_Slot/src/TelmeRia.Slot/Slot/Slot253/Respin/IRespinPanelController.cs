namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    /// <summary>The respin counter panel: shown, updated with the respins left, hidden.</summary>
    public interface IRespinPanelController
    {
        void Show();
        void UpdateCounter(int value);
        void Hide();
    }
}
