/*
 * Registers a condition named "IsExtraWin" with a condition provider. The condition is an
 * IsExtraWin instance built on the injected extra win data provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Popups.ExtraWin.DataProviders;

namespace TelmeRia.Shared.Popups.ExtraWin.Conditions
{
    public class ExtraWinConditionRegistrar : IConditionRegistrar
    {
        private readonly IExtraWinDataProvider _extraWinProvider;

        public ExtraWinConditionRegistrar(IExtraWinDataProvider extraWinProvider)
        {
            _extraWinProvider = extraWinProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition("IsExtraWin", new IsExtraWin(_extraWinProvider));
        }
    }
}
