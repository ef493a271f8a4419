/*
 * Supplies the four jackpots of this slot, with ids 0 to 3 named MINOR, MAJOR, GRAND and MEGA.
 * Each one is wrapped in a Slot280JackpotItemDataProvider that gets the event aggregator, the
 * start-game spin response, the spin response provider and the bet manager. The ids matter
 * elsewhere: the jackpot controller uses an id to index its animation nodes and finds MEGA by
 * name. GetItems is an iterator, so each wrapper is created, and the start-game response read,
 * only when the sequence is enumerated.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot253.Jackpot;
using Slots.Common;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot280.Jackpot
{
    public class Slot280JackpotDataProviderComponent : JackpotDataProviderComponent
    {

        private readonly IEventAggregator _eventAggregator;
        private readonly IBetManagerProvider _betManagerProvider;
        private readonly IStartGameResponseProvider _startGameProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot280JackpotDataProviderComponent(
            IEventAggregator eventAggregator,
            IStartGameResponseProvider startGameProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IBetManagerProvider betManagerProvider)
        {
            _betManagerProvider = betManagerProvider;
            _eventAggregator = eventAggregator;
            _startGameProvider = startGameProvider;
            _responseProvider = responseProvider;
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.MINOR));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.MAJOR));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.GRAND));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.MEGA));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            return new Slot280JackpotItemDataProvider(item, _eventAggregator, _startGameProvider.Response.SpinResponse, _responseProvider, _betManagerProvider.BetManager);
        }
    }
}
