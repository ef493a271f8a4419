/*
 * Registers this slot's named conditions with the condition provider. Most of them are evaluated
 * against the spin responses held by the injected response provider.
 */
namespace TelmeRia.Slot.Slot.Slot283
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;

    internal class Slot283ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot283ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            this._responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpinEnd = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(this._responseProvider);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinEnd);

            // True only when there is no previous response yet and the current one is a bonus;
            // Current is read when the condition is evaluated.
            var isBonusRecovery =
                new FuncCondition(() => this._responseProvider.Previous == null && this._responseProvider.Current.IsBonus);
            conditionProvider.RegisterCondition("IsBonusRecovery", isBonusRecovery);

            // Checks only the current response's win type and ignores the previous response.
            var bonusToExtraWin =
                new ResponseFuncCondition<SpinResponse>((current, previous) => current.WinType.IsAnyExtraWin());
            conditionProvider.RegisterCondition("BonusToExtraWin", bonusToExtraWin);

            // Uses the same extra win check as BonusToExtraWin but also requires the current
            // response to be a bonus.
            var lastBonusWithExtraWin = new ResponseFuncCondition<SpinResponse>((current, previous) =>
                current.WinType.IsAnyExtraWin() && current.IsBonus);
            conditionProvider.RegisterCondition(Slot283ConditionConstants.BeforeBonusExtraWin, lastBonusWithExtraWin);

            // Registered as is, with no WrapWithProvider call, unlike IsFreeSpinsEnd.
            var isBonus = new TelmeRia.Core.Conditions.IsBonus<SpinResponse>();
            conditionProvider.RegisterCondition("IsBonus", isBonus);
        }
    }
}
