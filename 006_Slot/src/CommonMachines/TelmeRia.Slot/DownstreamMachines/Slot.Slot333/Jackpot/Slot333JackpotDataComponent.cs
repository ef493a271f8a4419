/*
 * Builds the four progressive jackpot item data providers for the machine. GetItems creates one
 * item per named jackpot, Grand at index 0 down to Mini at 3, and passes each to
 * CreateItemDataProvider. Every provider shares the injected event aggregator, spin response
 * provider and bet manager. Each one is seeded with the spin response from the start-game
 * response.
 */
using System.Collections.Generic;
using TelmeRia.Core;

using TelmeRia.Core.Conditions;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot333.Jackpot {
    public class Slot333JackpotDataComponent : JackpotDataProviderComponent {
        /// <summary>
        /// These injected services are kept only so that each jackpot provider can be built from
        /// them.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly IConditionProvider _conditionProvider;

        public Slot333JackpotDataComponent(IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider, GameFeatureManager betManager,  IConditionProvider conditionProvider) {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _conditionProvider = conditionProvider;
        }

        /// <summary>
        /// This is an iterator, so providers are created only during enumeration, and each new
        /// enumeration creates a fresh set.
        /// </summary>
        protected override IEnumerable<IJackpotItemDataProvider> GetItems() {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Grand));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Major));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Minor));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.Mini));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item) {
            // The start-game response is read and both conditions are resolved each time an item
            // is wrapped. The start-game response therefore has to be present before GetItems is
            // enumerated.
            return new ProgressiveStateJackpotDataProvider(item, _eventAggregator,
                _responseProvider, _startGameResponseProvider.Response.SpinResponse, _betManager,
                _conditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"), 
                _conditionProvider.GetGenericCondition<Slots.Common.API.Model.Machine.ProgressiveState>("JackpotWin"), "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE");
        }
    }    
}
