/*
 * Supplies the four progressive jackpots for this machine to the shared jackpot data provider
 * base. GetItems yields one item for each jackpot index from 0 to 3, and CreateItemDataProvider
 * wraps each one in a ProgressiveStateJackpotDataProvider. Each wrapper receives the spin response
 * provider, the spin response stored at game start, the bet manager and the conditions registered
 * under "JackpotUpdate" and "JackpotWin".
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot322.Jackpots
{
    public class Slot322JackpotDataProviderComponent : JackpotDataProviderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly IConditionProvider _conditionProvider;

        public Slot322JackpotDataProviderComponent(IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider, IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager betManager, IConditionProvider conditionProvider)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _conditionProvider = conditionProvider;
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            // This is a lazy iterator, so items are created each time the sequence is enumerated
            // and not in the constructor. Index i is paired with NamedJackpot.Jackpot i.
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Jackpot0));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Jackpot1));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Jackpot2));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.Jackpot3));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // _startGameResponseProvider.Response is read when each provider is created, so it
            // must be set before the items are enumerated. The last string argument is passed
            // through as it stands.
            return new ProgressiveStateJackpotDataProvider(item, _eventAggregator, _responseProvider, _startGameResponseProvider.Response.SpinResponse, _betManager,
                _conditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"),
                _conditionProvider.GetGenericCondition<ProgressiveState>("JackpotWin"),
                "COLLECT_JACKPOT_PRIZE_TO_WIN_AMOUNT");
        }
    }
}
