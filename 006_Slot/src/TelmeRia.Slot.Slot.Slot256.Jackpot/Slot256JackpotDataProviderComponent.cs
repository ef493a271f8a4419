/*
 * Supplies data providers for the game's three jackpot tiers. Each tier's item is wrapped in a
 * ProgressiveStateJackpotDataProvider. That provider receives the event aggregator, the spin
 * response provider, the start-game spin response, the bet manager and two conditions looked up by
 * name.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Core.Conditions;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot256.Jackpot
{
    public class Slot256JackpotDataProviderComponent : JackpotDataProviderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly IConditionProvider _conditionProvider;

        public Slot256JackpotDataProviderComponent(IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider, GameFeatureManager betManager, IConditionProvider conditionProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            // Indexes 0, 1 and 2 map to JP1, JP2 and JP3. Because this is an iterator, new
            // providers are created each time the sequence is enumerated.
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.JP1));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.JP2));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.JP3));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // The start-game spin response is read when each provider is created, so this must run
            // after that response is available. "JackpotUpdate" must be registered as an
            // ICondition<SpinResponse, int>, and "JackpotWin" as a generic ProgressiveState
            // condition.
            return new ProgressiveStateJackpotDataProvider(item, _eventAggregator, _responseProvider, _startGameResponseProvider.Response.SpinResponse, 
                _betManager, _conditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"),
                _conditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin"), "COLLECT_TOTAL_BET_MULTIPLIER_TO_CALCULATE_SPIN_RESULT");
        }
    }
}
