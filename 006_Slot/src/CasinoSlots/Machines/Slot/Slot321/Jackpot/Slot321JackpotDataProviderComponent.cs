/*
 * Supplies the four Slot321 jackpots, ids 0 to 3 (Mini, Minor, Major, Grand), to the base jackpot
 * data provider. Each item is paired with a paytable entry from the start game response. The
 * jackpot's id selects a symbol id from the injected icon list, and that symbol id selects the
 * paytable entry. The factory then combines the item and the paytable entry into a data provider.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot321.Jackpot
{
    public class Slot321JackpotDataProviderComponent : JackpotDataProviderComponent
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly Func<IJackpotItem, PayTableItem, PaytableJackpotDataProvider> _paytableJackpotFactory;
        private readonly IList<int> _jackpotIconsIds;

        public Slot321JackpotDataProviderComponent(
            IStartGameResponseProvider startGameResponseProvider, 
            Func<IJackpotItem, PayTableItem, PaytableJackpotDataProvider> paytableJackpotFactory,
            IList<int> jackpotIconsIds)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _paytableJackpotFactory = paytableJackpotFactory;
            _jackpotIconsIds = jackpotIconsIds;
        }

        /// <summary>
        /// This is a lazy iterator, so each provider is created only as the base class enumerates,
        /// and is created again on every new enumeration.
        /// </summary>
        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Mini));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Minor));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Major));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.Grand));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // The icon list is indexed by jackpot id, so it needs at least four entries; for
            // example, id 3 reads element 3 as its paytable symbol.
            var paytableSymbolId = _jackpotIconsIds[item.Id];
            // This needs the start game response to be available when the items are enumerated.
            var paytableItem = _startGameResponseProvider.Response.Paytable[paytableSymbolId];
            return _paytableJackpotFactory(item, paytableItem);
        }
    }
}
