/*
 * When a bonus pick is won from the wheel, marks the current spin response as a bonus, copies the
 * event's bonus number into it and attaches an external bonus game. This pairs with the pick-ended
 * component, which clears IsBonus again. Listener registration follows the same order as in that
 * component, attaching after base subscription and detaching before base unsubscription.
 */
namespace TelmeRia.Slot.Slot.Slot326.Components
{
    using TelmeRia.Slot.Components;
    using Core.ReelNetAPI;
    using Shared.Slot.ReelNetAPI.Modifiers;
    using Slots.Common;
    using Events;
    public class Slot326BonusPickTransitionComponent : SlotComponent, IListener<Slot326BonusEvents.BonusPickWonFromWheel>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlotBonusGameTypeProvider _slotBonusGameTypeProvider;
        private readonly IEventAggregator _eventAggregator;
        
        public Slot326BonusPickTransitionComponent(IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator, ISlotBonusGameTypeProvider slotBonusGameTypeProvider)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _slotBonusGameTypeProvider = slotBonusGameTypeProvider;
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
        
        public void Handle(Slot326BonusEvents.BonusPickWonFromWheel message)
        {
            _responseProvider.Current.IsBonus = true;
            _responseProvider.Current.BonusNumber = message.BonusNumber;
            // BonusRoom is given the same value as BonusNumber.
            _responseProvider.Current.BonusRoom = message.BonusNumber;
            // The lambda ignores its argument and always requests bonus game type 42 from the
            // provider.
            _responseProvider.Current.AddExternalBonusGame(_ => _slotBonusGameTypeProvider.GetBonusGameType(42));
        }
    }
}
