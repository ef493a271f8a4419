namespace TelmeRia.Shared.Slot.Components.Jackpot.DataProviders
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Slots.Common;
    using BetEvents = TelmeRia.Slot.Events.BetEvents;

    /// <summary>Keeps one jackpot of the panel up to date: after the spins that may change it, and when the bet changes.</summary>
    public abstract class JackpotItemDataProviderBase : IJackpotItemDataProvider, IListener<BetEvents.BetChanged>
    {
        protected readonly IEventAggregator EventAggregator;

        protected JackpotItemDataProviderBase(IJackpotItem item, IEventAggregator eventAggregator)
        {
            JackpotItem = item;
            EventAggregator = eventAggregator;
            EventAggregator?.AddListener(this);
        }

        public IJackpotItem JackpotItem { get; }

        public virtual void Initialize()
        {
            UpdateItem();
        }

        /// <summary>After a spin the update condition lets through, the jackpot is read again from it (Refresh), then told won
        /// where it is (UpdateItem).</summary>
        public void Update()
        {
            if (CanUpdate())
            {
                Refresh();
                UpdateItem();
            }
        }

        protected virtual void Refresh()
        {
        }

        protected abstract void UpdateItem();

        protected virtual bool CanUpdate()
        {
            return true;
        }

        public virtual void Handle(BetEvents.BetChanged message)
        {
            JackpotItem.Recalculate(message.TotalBet);
        }

        public virtual void Dispose()
        {
            EventAggregator?.RemoveListener(this);
        }
    }
}
