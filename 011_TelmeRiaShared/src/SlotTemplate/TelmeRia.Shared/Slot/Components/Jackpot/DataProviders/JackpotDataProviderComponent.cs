namespace TelmeRia.Shared.Slot.Components.Jackpot.DataProviders
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Slot.Components;

    /// <summary>The jackpots of a slot's panel, each kept up to date by its data provider (the slot names them).</summary>
    public abstract class JackpotDataProviderComponent : SlotComponent, IJackpotDataProvider
    {
        private IList<IJackpotItemDataProvider> _itemDataProviders = new List<IJackpotItemDataProvider>();

        public IReadOnlyList<IJackpotItem> Items { get; private set; } = new List<IJackpotItem>();

        /// <summary>The jackpots' provider, as a slot's own component names it (Slot310JackpotDataProviderComponent
        /// updates its jackpots through it): this component.</summary>
        protected IJackpotDataProvider Provider => this;

        protected abstract IEnumerable<IJackpotItemDataProvider> GetItems();

        protected abstract IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item);

        protected IJackpotItem CreateItem(int id, NamedJackpot name = NamedJackpot.None)
        {
            return new JackpotItem(id, name);
        }

        /// <summary>The jackpots are made once the component is initialized (a slot's provider readies what its items
        /// read before it calls this).</summary>
        public override void Initialize()
        {
            base.Initialize();
            InitializeItems();
        }

        public void InitializeItems()
        {
            DisposeItems();
            _itemDataProviders = GetItems().ToList();
            foreach (var itemDataProvider in _itemDataProviders)
            {
                itemDataProvider.Initialize();
            }

            Items = _itemDataProviders.Select(p => p.JackpotItem).ToList();
        }

        public IJackpotItem GetJackpotItemByName(NamedJackpot jackpotName)
        {
            return Items.FirstOrDefault(i => i.Name == jackpotName);
        }

        public IJackpotItem GetJackpotItemById(long jackpotId)
        {
            return Items.FirstOrDefault(i => i.Id == jackpotId);
        }

        public void Update()
        {
            foreach (var itemDataProvider in _itemDataProviders)
            {
                itemDataProvider.Update();
            }
        }

        public override void Dispose()
        {
            DisposeItems();
            base.Dispose();
        }

        private void DisposeItems()
        {
            foreach (var itemDataProvider in _itemDataProviders)
            {
                itemDataProvider.Dispose();
            }

            _itemDataProviders.Clear();
        }
    }
}
