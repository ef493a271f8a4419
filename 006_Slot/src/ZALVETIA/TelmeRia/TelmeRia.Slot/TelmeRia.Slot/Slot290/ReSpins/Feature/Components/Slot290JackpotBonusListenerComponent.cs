/*
 * While subscribed, records each JackpotWin event as a jackpot message on the current spin
 * response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Shared.Slot.Events.BonusEvents;
using Slots.Common;



namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Components
{
    public class Slot290JackpotBonusListenerComponent : SlotComponent, IListener<JackpotWin>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290JackpotBonusListenerComponent(IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Registered after the base subscription and removed before the base unsubscription,
            // mirroring the order.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(JackpotWin message)
        {
            // The event supplies only the id and amount, so the position is given as -1.
            _responseProvider.Current.AddJackpotMessage(message.JackpotId, -1, message.WinAmount);
        }
    }
}
