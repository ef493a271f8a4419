/*
 * Registers five named conditions for slot 270, each built from a generic spin-response check and
 * tied to the response provider. Other components fetch them by name; the footer and the footer
 * event sender here use "IsFreeSpins" and "IsFreeSpinsEnd".
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot270
{
    internal class Slot270ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot270ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            var isFreeSpins = new IsFreeSpins<SpinResponse>().WrapWithProvider(_responseProvider);
            var isFreeSpinsEnd = new IsFreeSpinsEnd<SpinResponse>().WrapWithProvider(_responseProvider);
            var isScatter = new IsScatter<SpinResponse>().WrapWithProvider(_responseProvider);
            // Regular spins are not a check of their own but the inversion of the free-spins
            // condition object.
            var isRegularSpins = isFreeSpins.GetInverted();
            var isFreeSpinsStart = new IsFreeSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
            
            // These string keys are the lookup names that callers pass to GetCondition, so
            // renaming one here breaks those lookups.
            conditionProvider.RegisterCondition("IsFreeSpins", isFreeSpins);
            conditionProvider.RegisterCondition("IsRegularSpins", isRegularSpins);
            conditionProvider.RegisterCondition("IsFreeSpinsEnd", isFreeSpinsEnd);
            conditionProvider.RegisterCondition("IsScatter", isScatter);
            conditionProvider.RegisterCondition("IsFreeSpinsStart", isFreeSpinsStart);
        }
    }
}
