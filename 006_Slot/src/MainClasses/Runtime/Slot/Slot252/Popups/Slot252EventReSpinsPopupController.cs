/*
 * Adapts the shared respins popup controller for slot 252 by changing only which amount the popup
 * shows as the win.
 */
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot252
{
    [System.Obsolete("Don't use this this controller, use TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups modules with controllers there and workers")]
    public class Slot252EventReSpinsPopupController : EventReSpinsPopupController
    {
        public Slot252EventReSpinsPopupController(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider) : base(eventAggregator, responseProvider)
        {
        }

        /// <summary>
        /// The popup's win is read from CollapsingWinAmount on the spin response.
        /// </summary>
        protected override long GetWinAmount(SpinResponse response) => response.CollapsingWinAmount;
    }
}
