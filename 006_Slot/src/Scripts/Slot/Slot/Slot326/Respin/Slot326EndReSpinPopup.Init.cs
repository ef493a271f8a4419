using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot326.Respin
{
    public partial class Slot326EndReSpinPopup
    {
        /// <summary>Shows the re-spins' total win; the back button closes the popup.</summary>
        public void Init(long winAmount)
        {
            _totalWin_text.TextRenderer.Text = winAmount.ToCommaSeparatedString();
            _back_button.Clicked += Close;
        }

        private void Unsubscribe()
        {
            if (_back_button != null)
            {
                _back_button.Clicked -= Close;
            }
        }
    }
}
