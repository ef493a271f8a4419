using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot281.Bonus
{
    public class Slot281ProgressBonusEndedComponent : ListenerSlotComponent, IListener<SlotEvents.BonusEnded>
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly IFooterWithTotalWin _footer;

        public Slot281ProgressBonusEndedComponent(IResponseProvider<SpinResponse> response, IFooterWithTotalWin footer)
        {
            _response = response;
            _footer = footer;
        }

        public void Handle(SlotEvents.BonusEnded message)
        {
            // Handle scenario when free spins won't start after bonus (free spin win amount no longer used when FS won't start after bonus)
            if (_response.Current.TotalFreeSpins > 0)
            {
                // Update total win text with free spins win amount
                _footer.TotalWinText.TextRenderer.Text = _response.Current.FreeSpinsAmount.ToCommaSeparatedString();
            }
            else
            {
                // Update win amount for totalSlotWin calculation
                _response.Current.WinAmount = (long)message.WinAmount;
            }
        }
    }
}
