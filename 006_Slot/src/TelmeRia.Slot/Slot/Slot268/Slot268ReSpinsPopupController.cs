/*
 * Shows re-spins popups through the event-driven base controller. The only change is the win
 * amount, which comes from the popup data provider.
 */
using Slots.Common;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot268
{
    /// <summary>268's re-spins start and end popups, shown through the re-spins events, with the data provider's win.</summary>
#pragma warning disable CS0618
    public class Slot268ReSpinsPopupController : EventReSpinsPopupController
#pragma warning restore CS0618
    {
        private readonly Slot268ReSpinsPopupDataProvider _dataProvider;

        public Slot268ReSpinsPopupController(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            Slot268ReSpinsPopupDataProvider dataProvider)
            : base(eventAggregator, responseProvider)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// The data provider returns the response's WinAmount unchanged.
        /// </summary>
        protected override long GetWinAmount(SpinResponse response) => _dataProvider.GetWinAmount(response);
    }
}
