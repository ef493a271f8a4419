/*
 * Registers "IsSuperFreeSpinsMode" as a condition bound to the spin response provider, so it is
 * evaluated against the responses that provider holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot292ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            IResponseCondition<SpinResponse> freeSpinsModeCondition =
                new ResponseFuncCondition<SpinResponse>((current, previous) =>
                {
                    // Any negative freeSpinModeId makes the condition false; the previous response
                    // is not consulted.
                    return current.freeSpinModeId >= 0;
                });

            conditionProvider.RegisterCondition("IsSuperFreeSpinsMode",
                freeSpinsModeCondition.WrapWithProvider(_responseProvider));
        }
    }
}
