/*
 * Supplies the anticipation calculator config for the current mode. It returns the super config
 * while "IsSuperFreeSpinsMode" is satisfied and the regular config otherwise. Both configs are
 * fixed at construction; only the choice between them changes. The condition is looked up again on
 * every read, so consumers pick up mode changes without rebuilding this provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Anticipation.Calculator;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309AnticipationCalculatorConfigProvider : IAnticipationCalculatorConfigProvider
    {
        private readonly IConditionProvider _conditionProvider;

        private readonly AnticipationCalculatorConfig _anticipationCalculatorConfig;

        private readonly AnticipationCalculatorConfig _superAnticipationCalculatorConfig;

        private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();

        /// <summary>
        /// Re-evaluated on each access; callers should read it when needed rather than cache the
        /// result across mode changes.
        /// </summary>
        public AnticipationCalculatorConfig GetConfig => IsInSuperFreeSpinsMode
            ? _superAnticipationCalculatorConfig : _anticipationCalculatorConfig;

        public Slot309AnticipationCalculatorConfigProvider(IConditionProvider conditionProvider,
            AnticipationCalculatorConfig anticipationCalculatorConfig,
            AnticipationCalculatorConfig superAnticipationCalculatorConfig)
        {
            _conditionProvider = conditionProvider;
            _anticipationCalculatorConfig = anticipationCalculatorConfig;
            _superAnticipationCalculatorConfig = superAnticipationCalculatorConfig;
        }
    }
}
