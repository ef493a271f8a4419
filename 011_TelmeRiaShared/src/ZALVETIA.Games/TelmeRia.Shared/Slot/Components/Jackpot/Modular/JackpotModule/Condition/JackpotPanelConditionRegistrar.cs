/*
 * Registers the condition named "CanBeFakeCounted", which FakeCountingJackpotItemController looks
 * up by that name.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Condition
{
    public class JackpotPanelConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public JackpotPanelConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
  
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            // The predicate is true for a free spin mode id above zero, so the inverted condition
            // holds outside free spins, and also for a null response, where the lifted comparison
            // yields false.
            var condition = new ResponseFuncCondition<SpinResponse>((c, p) => c?.freeSpinModeId > 0)
                .GetInverted()
                .ToWrappedShortCondition(_responseProvider);
            
            conditionProvider.RegisterCondition("CanBeFakeCounted", condition);
        }
    }
}
