/*
 * Creates the four jackpot entries, Mini, Major, Grand and FreeSpins, and the per-item providers
 * that value them. Each item is paired with a paytable row: the first icon configured for the
 * item's id indexes the start-game paytable. The item provider takes its bet from either the
 * current bet feature value or the average bet. The IsUseAverageBetForJackpots condition chooses
 * between them, bound to a provider that combines the spin response with the start-game response.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.AverageBet;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot278.Configuration;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot278.Jackpot
{
    public class Slot278JackpotDataProviderComponent : JackpotDataProviderComponent
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IConditionProvider _conditionProvider;
        private readonly GameFeatureManager _gameFeatureManager;
        private readonly IAverageBetDataProvider _averageBetDataProvider;
        private readonly Slot278JackpotConfig _jackpotConfig;

        private readonly ICondition _useAverageBetCondition;

        public Slot278JackpotDataProviderComponent(IEventAggregator eventAggregator,
                                                   IStartGameResponseProvider startGameResponseProvider,
                                                   IResponseProvider<SpinResponse> responseProvider,
                                                   IConditionProvider conditionProvider,
                                                   GameFeatureManager gameFeatureManager,
                                                   IAverageBetDataProvider averageBetDataProvider,
                                                   Slot278JackpotConfig jackpotConfig)
        {
            _eventAggregator = eventAggregator;
            _startGameResponseProvider = startGameResponseProvider;
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
            _gameFeatureManager = gameFeatureManager;
            _averageBetDataProvider = averageBetDataProvider;
            _jackpotConfig = jackpotConfig;
            // The condition is response-based. Wrapping it with the fallback provider binds it to
            // a response source, so the resulting ICondition can be checked without an argument.
            IResponseCondition<SpinResponse> alwaysCondition = _conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsUseAverageBetForJackpots");
            _useAverageBetCondition = alwaysCondition.WrapWithProvider(new FallBackResponseProvider<SpinResponse>(_responseProvider, _startGameResponseProvider));
        }

        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            // Items are yielded lazily in this fixed order, and each one gets its provider as it
            // is enumerated.
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Mini));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Major));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Grand));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.FreeSpins));
        }

        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            // Only the first icon of the item's list is used. First() throws
            // InvalidOperationException when that list is empty.
            int paytableIndex = _jackpotConfig.JackpotIcons[item.Id].First();
            // The paytable comes from the start-game response, so that response must be available
            // before the items are enumerated.
            PayTableItem payTableItem = _startGameResponseProvider.Response.Paytable[paytableIndex];
            return new Slot278JackpotItemDataProvider(item, _eventAggregator, payTableItem, _gameFeatureManager, _averageBetDataProvider, _useAverageBetCondition);
        }
    }

    /// <summary>
    /// A jackpot item whose bet source is chosen at run time, while the rest of the value logic
    /// comes from PaytableJackpotDataProvider.
    /// </summary>
    public class Slot278JackpotItemDataProvider : PaytableJackpotDataProvider
    {
        private readonly IAverageBetDataProvider _averageBetDataProvider;
        private readonly ICondition _useAverageBetCondition;

        public Slot278JackpotItemDataProvider(IJackpotItem jackpotItem,
                                              IEventAggregator eventAggregator,
                                              PayTableItem payTableItem,
                                              GameFeatureManager betManager,
                                              IAverageBetDataProvider averageBetDataProvider,
                                              ICondition useAverageBetCondition) : base(jackpotItem, eventAggregator, payTableItem, betManager)
        {
            _averageBetDataProvider = averageBetDataProvider;
            _useAverageBetCondition = useAverageBetCondition;
        }

        /// <summary>
        /// The condition is checked again on every call, so switching into or out of average-bet
        /// mode takes effect on the next read. For example, when the condition is not satisfied,
        /// the current feature value is returned.
        /// </summary>
        protected override double GetBet()
        {
            if (!_useAverageBetCondition.IsSatisfied())
            {
                return BetManager.FeatureValue;
            }

            return _averageBetDataProvider.GetAverageBet();
        }

        /// <summary>
        /// Returns true in every case, so updates are allowed in every state the base class checks.
        /// </summary>
        protected override bool CanUpdate()
        {
            return true;
        }
    }
}
