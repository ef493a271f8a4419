/*
 * Registers a condition named "IsPuzzlePanelActive" that is the inverse of IsFreeSpins, checked
 * against the response from the response provider. The puzzle panel counts as active whenever the
 * current response is not in free spins.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;


namespace TelmeRia.Shared.Slot.Components.PuzzleFeature
{
    public class PuzzleConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public PuzzleConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var activationCondition = new IsFreeSpins<SpinResponse>()
                .WrapWithProvider(_responseProvider)
                .GetInverted();
            conditionProvider.RegisterCondition("IsPuzzlePanelActive", activationCondition);
        }
    }
}
