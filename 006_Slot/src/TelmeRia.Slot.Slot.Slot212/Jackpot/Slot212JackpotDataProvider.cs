/*
 * Builds the Slot212 jackpot panel's data from four jackpot items at indices 0 to 3. Each item is
 * wrapped in a ProgressiveStateJackpotDataProvider. That provider takes spin responses from the
 * game state machine and also uses the start-game response, the bet manager and the event
 * aggregator. Two named conditions from the injected condition provider decide when a jackpot
 * updates and when it counts as won.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.DataProviders;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;

namespace TelmeRia.Slot.Slot.Slot212.Jackpot
{
    public class Slot212JackpotDataProvider : JackpotDataProviderComponent
    {
        /// <summary>
        /// Injected once and read on every CreateItemDataProvider call, so it has to be non-null
        /// before the items are enumerated.
        /// </summary>
        protected readonly IConditionProvider ConditionProvider;

        public Slot212JackpotDataProvider(IConditionProvider conditionProvider)
        {
            ConditionProvider = conditionProvider;
        }

        /// <summary>
        /// The iterator is lazy and yields in a fixed order (Wheel, Progressive, Max, Roma). Each
        /// enumeration therefore builds fresh provider instances.
        /// </summary>
        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.Wheel));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.Progressive));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.Max));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.Roma));
        }

        /// <summary>
        /// The "JackpotUpdate" and "JackpotWin" conditions are looked up by name on every call. The
        /// final string argument is passed through unchanged.
        /// </summary>
        protected override IJackpotItemDataProvider CreateItemDataProvider(IJackpotItem item)
        {
            return new ProgressiveStateJackpotDataProvider(
                item,
                MachineEnvironment.EventAggregator,
                new GameStateMachineResponseProvider<SpinResponse>(GameStateMachine),
                StartGameResponse,
                MachineEnvironment.BetManager,
                ConditionProvider.GetCondition<ICondition<SpinResponse, int>>("JackpotUpdate"),
                ConditionProvider.GetGenericCondition<Slots.Common.API.Model.Machine.ProgressiveState>("JackpotWin"),
                "COLLECT_TOTAL_BET_MULTIPLIER_PRIZE");
        }
    }
}
