/*
 * Shows the re-spins start and end popups by broadcasting events rather than driving a popup
 * directly. Each show method creates an Awaiter with one reference, sends a popup-opened event, an
 * event carrying the awaiter and the re-spin data from the current response, and then a sound
 * event. It returns the awaiter's task, so the popup counts as finished only when the event
 * receivers let that task complete. Recovery sends the data and the sound event without any popup
 * or awaiter.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.EventArgs.ReSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Slot.Events.RespinEvents;
using Slots.Common;

namespace TelmeRia.Shared.Slot.SlotEventSenders
{
    [System.Obsolete("Don't use this this controller, show popup directly")]
    public class EventReSpinsPopupController : IReSpinsPopupController, IReSpinsRecoveryController
    {
        /// <summary>
        /// Protected so that subclasses overriding ShowEndPopupAsync or GetWinAmount can send their
        /// own events and read the current response.
        /// </summary>
        protected readonly IEventAggregator EventAggregator;
        protected readonly IResponseProvider<SpinResponse> ResponseProvider;

        public EventReSpinsPopupController(IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider)
        {
            EventAggregator = eventAggregator;
            ResponseProvider = responseProvider;
        }

        public Task ShowStartPopupAsync(CancellationToken token)
        {
            var tcsAwaiter = new Awaiter();
            tcsAwaiter.AddRef();

            // The awaiter travels inside the args, which is how the receivers of this event
            // control when the returned task completes.
            var args = new TelmeRia.Core.EventArgs.ReSpins.Start(tcsAwaiter, 0, ResponseProvider.Current.ReSpinCount);

            // Popup event
            EventAggregator.SendMessage<PopupIsOpened>();

            // Alg event
            EventAggregator.SendMessage(args);

            // Sound event
            EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.RespinEvents.Start>();

            return tcsAwaiter.Task;
        }

        public virtual Task ShowEndPopupAsync(CancellationToken token)
        {
            var response = ResponseProvider.Current;
            var tcsAwaiter = new Awaiter();
            tcsAwaiter.AddRef();

            // Reads the current response once, so the re-spin count and the win amount come from
            // the same response.
            var args = new TelmeRia.Core.EventArgs.ReSpins.End(tcsAwaiter, 0, response.ReSpinCount, GetWinAmount(response));

            // Popup event
            EventAggregator.SendMessage<PopupIsOpened>();

            // Alg event
            EventAggregator.SendMessage(args);

            // Sound event
            EventAggregator.SendMessageAsync<TelmeRia.Slot.Events.RespinEvents.End>();

            return tcsAwaiter.Task;
        }
        
        /// <summary>
        /// Hook for subclasses to report a different win on the end popup. By default it returns
        /// the response's WinAmount.
        /// </summary>
        protected virtual long GetWinAmount(SpinResponse response)
        {
            return response.WinAmount;
        }

        public void ProcessRecovery()
        {
            var response = ResponseProvider.Current;
            var spinsCount = response.ReSpinCount;

            // The current ReSpinCount is passed for both count arguments.
            var args = new TelmeRia.Core.EventArgs.ReSpins.Recovery(spinsCount, spinsCount);

            // Alg event
            EventAggregator.SendMessage(args);

            // Sound event
            EventAggregator.SendMessage<TelmeRia.Slot.Events.RespinEvents.Start>();
        }
    }
}
