using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>The re-spins start and end popups of slot 245, by events; the end popup shows the collapsing win, as 252's.</summary>
    [System.Obsolete("Don't use this this controller, use TelmeRia.Shared.Popups.ReSpins.Modules.Structure.SplitedPopups modules with controllers there and workers")]
    public class Slot245EventReSpinsPopupController : EventReSpinsPopupController
    {
        public Slot245EventReSpinsPopupController(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider)
            : base(eventAggregator, responseProvider)
        {
        }

        protected override long GetWinAmount(SpinResponse response) => response.CollapsingWinAmount;
    }
}
