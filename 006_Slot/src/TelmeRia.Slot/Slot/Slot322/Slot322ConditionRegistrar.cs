/*
 * Registers the Slot322 game's named conditions with the shared condition provider. IsFreeSpins
 * and IsBonusSpin compare the spin response's freeSpinModeId with fixed mode ids and are bound to
 * the response provider. JackpotWin tests ProgressiveState, and JackpotUpdate is a constant
 * condition.
 */
namespace TelmeRia.Slot.Slot.Slot322
{
    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using Slots.Common.API.Model.Machine;
    internal class Slot322ConditionRegistrar : IConditionRegistrar
    {
        private const int FreeSpinsModeId = 0;
        private const int BonusModeId = 1;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot322ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // Only the first lambda argument is read. A freeSpinModeId of 0 matches IsFreeSpins, 1
            // matches IsBonusSpin, and any other value matches neither.
            var freeSpinsCondition = new ResponseFuncCondition<SpinResponse>((c,p) => c.freeSpinModeId == FreeSpinsModeId);
            var bonusCondition = new ResponseFuncCondition<SpinResponse>((c, p) => c.freeSpinModeId == BonusModeId);

            conditionProvider.RegisterCondition("IsFreeSpins", freeSpinsCondition.WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsBonusSpin", bonusCondition.WrapWithProvider(_responseProvider));
            // A currentProgress of zero or less does not count as a jackpot win.
            conditionProvider.RegisterCondition("JackpotWin",new FuncCondition<ProgressiveState>(state => state.currentProgress > 0));
            conditionProvider.RegisterCondition("JackpotUpdate", new ValueCondition<SpinResponse, int>(true));
        }
    }
}
