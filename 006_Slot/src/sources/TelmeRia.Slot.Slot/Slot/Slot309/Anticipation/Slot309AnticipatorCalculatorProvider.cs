/*
 * Chooses the anticipation calculator for the current mode. It returns the additional calculator
 * while "IsSuperFreeSpinsMode" is satisfied and the default one otherwise. The condition is
 * re-evaluated on every read, so the choice follows mode changes at call time.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot309.Anticipation
{
    public class Slot309AnticipatorCalculatorProvider : IAnticipatorCalculatorProvider
    {
        private readonly IConditionProvider _conditionProvider;

        private readonly IAnticipatorCalculator _defaultAnticipatorCalculator;

        private readonly IAnticipatorCalculator _additionalAnticipatorCalculator;

        private bool IsInSuperFreeSpinsMode => _conditionProvider.GetCondition<ICondition>("IsSuperFreeSpinsMode").IsSatisfied();

        /// <summary>
        /// The module passes "ScatterCalculator" as default and "CashIconCalculator" as additional.
        /// </summary>
        public IAnticipatorCalculator GetAnticipatorCalculator => IsInSuperFreeSpinsMode
            ? _additionalAnticipatorCalculator : _defaultAnticipatorCalculator;

        public Slot309AnticipatorCalculatorProvider(IConditionProvider conditionProvider,
            IAnticipatorCalculator defaultAnticipatorCalculator, IAnticipatorCalculator additionalAnticipatorCalculator)
        {
            _conditionProvider = conditionProvider;
            _defaultAnticipatorCalculator = defaultAnticipatorCalculator;
            _additionalAnticipatorCalculator = additionalAnticipatorCalculator;
        }
    }
}
