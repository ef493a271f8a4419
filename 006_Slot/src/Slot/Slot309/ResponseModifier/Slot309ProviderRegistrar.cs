using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;
using TelmeRia.Slot.Slot.Slot137;

namespace TelmeRia.Slot.Slot.Slot309.ResponseModifier
{
    /// <summary>
    /// The answer providers of slot 309 (and the slots made on it): each spin answer goes through the slot's response
    /// modifier (with the answer before it), the last spin of the start game answer too (with none before it).
    /// </summary>
    public class Slot309ProviderRegistrar : CommonProviderRegistrar
    {
        private readonly IResponseModifier<SpinResponse> _modifier;

        public Slot309ProviderRegistrar(IResponseModifier<SpinResponse> modifier)
        {
            _modifier = modifier;
        }

        protected override void RegisterSpinProvider(IProviderFactory factory)
        {
            factory.Register<SpinGameResponse, SpinResponse>(new Game137NetApiProviderFactory.ModifiedSpinResponseProvider(_modifier));
        }

        protected override void RegisterStartGameProvider(IProviderFactory factory)
        {
            factory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(
                new Game137NetApiProviderFactory.ModifiedStartGameResponseProvider(_modifier));
        }
    }
}
