using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;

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
            factory.Register<SpinGameResponse, SpinResponse>(new ModifiedSpinResponseProvider(_modifier));
        }

        protected override void RegisterStartGameProvider(IProviderFactory factory)
        {
            factory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(
                new ModifiedStartGameResponseProvider(_modifier));
        }

        private class ModifiedSpinResponseProvider : SpinResponseProvider
        {
            private readonly IResponseModifier<SpinResponse> _modifier;
            private SpinResponse _previous;

            public ModifiedSpinResponseProvider(IResponseModifier<SpinResponse> modifier)
            {
                _modifier = modifier;
            }

            public override SpinResponse ConvertObject(SpinGameResponse obj)
            {
                var response = base.ConvertObject(obj);
                _modifier.Modify(response, _previous);
                _previous = response;
                return response;
            }
        }

        private class ModifiedStartGameResponseProvider : StartGameResponseProvider
        {
            private readonly IResponseModifier<SpinResponse> _modifier;

            public ModifiedStartGameResponseProvider(IResponseModifier<SpinResponse> modifier)
            {
                _modifier = modifier;
            }

            public override Core.ReelNetAPI.StartGameResponse ConvertObject(Slots.Common.API.Model.Machine.StartGameResponse gameResponse)
            {
                var response = base.ConvertObject(gameResponse);
                _modifier.Modify(response.SpinResponse, null);
                return response;
            }
        }
    }
}
