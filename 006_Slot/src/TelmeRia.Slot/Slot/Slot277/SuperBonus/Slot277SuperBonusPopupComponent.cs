using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot277.SuperBonus
{
    /// <summary>
    /// Slot 277's super bonus popup component: when the progressive bonus is completed it takes the super bonus's data
    /// (the wheel sectors won, the free spins to it, their average bet). No super bonus popup stands in the sources, so
    /// it keeps the data it took (LastData) and shows none.
    /// </summary>
    public class Slot277SuperBonusPopupComponent : SlotComponent, IListener<SlotEvents.ProgressiveBonusCompleted>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot277SuperBonusDataProvider _dataProvider;

        public Slot277SuperBonusPopupDto LastData { get; private set; }

        public Slot277SuperBonusPopupComponent(IEventAggregator eventAggregator, ISlot277SuperBonusDataProvider dataProvider)
        {
            _eventAggregator = eventAggregator;
            _dataProvider = dataProvider;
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

        public void Handle(SlotEvents.ProgressiveBonusCompleted message)
        {
            LastData = _dataProvider.GetData();
        }
    }
}
