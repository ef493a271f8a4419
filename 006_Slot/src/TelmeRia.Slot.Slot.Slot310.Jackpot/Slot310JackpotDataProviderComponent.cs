/*
 * Supplies data for four progressive jackpots: Grand, Major, Minor and Mini at indices 0 to 3.
 * Each item is wrapped in a ProgressiveStateJackpotDataProviderWithIncrement, which is given both
 * response providers, the start-game spin response, the feature manager, two conditions looked up
 * by name and a fixed string key. Data is refreshed in two ways: the inherited Update handler runs
 * each time the state machine enters MakeRequest, and any Slot310JackpotEvents.Update message
 * published on the event aggregator makes Handle call Update on the base Provider.
 */
namespace TelmeRia.Slot.Slot.Slot310.Jackpot
{
    using TelmeRia.Core.BaseGame.GenericStateMachine;
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
    using Slots.Common;
    using System.Collections.Generic;

    public class Slot310JackpotDataProviderComponent : JackpotDataProviderComponent,
                                                       IListener<Slot310JackpotEvents.Update>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly GameFeatureManager _betManager;
        private readonly IConditionProvider _conditionProvider;
        
        public Slot310JackpotDataProviderComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IEventAggregator eventAggregator,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager betManager,
            IConditionProvider conditionProvider)
        {
            _stateMachine = stateMachine;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _betManager = betManager;
            _conditionProvider = conditionProvider;
        }

        public override void Subscribe()
        {
            // The aggregator listener is added before base.Subscribe and removed only in Dispose,
            // not in Unsubscribe. Between Unsubscribe and Dispose, Update messages still reach
            // Handle.
            _eventAggregator.AddListener(this);
            base.Subscribe();
            _stateMachine.GetMakeRequest().Entered += Update;
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
            _stateMachine.GetMakeRequest().Entered -= Update;
        }

        /// <summary>
        /// Because this is an iterator, the four providers are created only when the sequence is
        /// enumerated, and they are created again on every enumeration.
        /// </summary>
        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Grand));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Major));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Minor));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.Mini));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // The start-game response is read when each provider is created, so it must already be
            // set by the time GetItems is enumerated. The conditions are fetched by the names
            // JackpotUpdate and JackpotWin.
            return new ProgressiveStateJackpotDataProviderWithIncrement(
                item,
                _eventAggregator,
                _responseProvider,
                _startGameResponseProvider.Response.SpinResponse,
                _betManager,
                _conditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"),
                _conditionProvider.GetGenericCondition<Slots.Common.API.Model.Machine.ProgressiveState>("JackpotWin"),
                "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE");
        }
        
        /// <summary>
        /// Called by the event aggregator for each published Update message. It refreshes the base
        /// Provider.
        /// </summary>
        public void Handle(Slot310JackpotEvents.Update message)
        {
            Provider.Update();
        }

        public override void Dispose()
        {
            _eventAggregator.RemoveListener(this);

            base.Dispose();
        }
    }

    /// <summary>
    /// An empty marker message. Publishing an instance of Update on the event aggregator triggers
    /// Handle above.
    /// </summary>
    public class Slot310JackpotEvents
    {
        public class Update
        {
        }
    }
}
