/*
 * When the bonus pick ends, clears IsBonus on the current spin response.
 * Slot326ConditionRegistrar's IsBonus condition reads this flag, so it turns false afterwards. The
 * handler is registered with the event aggregator after base subscription and removed before base
 * unsubscription.
 */
namespace TelmeRia.Slot.Slot.Slot326.Components
{
    using TelmeRia.Slot.Components;
    using TelmeRia.Core.ReelNetAPI;
    using Slots.Common;
    using Events;
    public class Slot326BonusPickEndedTransitionComponent : SlotComponent, IListener<Slot326BonusEvents.BonusPickEnded>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        
        public Slot326BonusPickEndedTransitionComponent(IResponseProvider<SpinResponse> responseProvider, IEventAggregator eventAggregator)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }
        
        public void Handle(Slot326BonusEvents.BonusPickEnded message)
        {
            // The shared current response is changed in place rather than replaced.
            _responseProvider.Current.IsBonus = false;
        }
    }
}
