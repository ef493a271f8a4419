namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    public partial class Slot315CoinsWinPopup
    {
        /// <summary>The back button closes the popup.</summary>
        private void Subscribe()
        {
            _backButton.Clicked += Close;
        }
    }
}
