/*
 * Registers the "IsFreeSpins" condition that the bet manager looks up by the same name. It holds
 * when either the provider's current spin response or the response passed in has at least one free
 * spin.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot205
{
    internal class Slot205ConditionRegistrar : IConditionRegistrar
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot205ConditionRegistrar(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void RegisterConditions(IConditionProvider provider)
        {
            // With no current response the null-conditional yields null, and null > 0 is false, so
            // only the passed response decides.
            var isFreeSpins = new FuncCondition<SpinResponse>(startGameResponse =>
                _responseProvider.Current?.FreeSpins.Count > 0 || startGameResponse.FreeSpins.Count > 0);

            provider.RegisterCondition("IsFreeSpins", isFreeSpins);
        }
    }
}
