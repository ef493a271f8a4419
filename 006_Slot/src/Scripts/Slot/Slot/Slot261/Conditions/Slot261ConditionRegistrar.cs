/*
 * Registers named conditions that are looked up by string. IsScatter and the two children of
 * IsWalkingIconsStick are wrapped with the response provider, so they test the current spin
 * response. IsSpinProgressActive is registered as the inverse of the IsWalkingIconsStick
 * composite.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Slot.Slot261.Conditions
{
    public class Slot261ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot261ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            ICondition isScatter = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            // Combines the free-spins and free-spins-start checks into one condition. The true
            // flag is passed as given to CompositeCondition.
            CompositeCondition isWalkingIconsStick = new CompositeCondition(true,
                    new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider),
                    new IsFreeSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider));
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            conditionProvider.RegisterCondition("IsWalkingIcons", new IsFreeSpins<SpinResponse>());
            conditionProvider.RegisterCondition("IsWalkingIconsStick", isWalkingIconsStick);
            // Inverting the same composite instance keeps the two names in step: for any response
            // one is true exactly when the other is false.
            conditionProvider.RegisterCondition("IsSpinProgressActive", isWalkingIconsStick.GetInverted());
        }
    }
}
