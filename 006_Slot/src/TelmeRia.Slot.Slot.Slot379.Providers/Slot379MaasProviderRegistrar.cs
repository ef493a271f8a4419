/*
 * Registers the slot's converters with the provider factory, each keyed by its source and target
 * types. The registrations form chains in which one pair's target type is the next pair's source
 * type. Start game goes from the slot DTO to the slot model, then to the common StartGameResponse,
 * then to the core StartGameResponse. Spins go from the DTO to the spin model to the core
 * SpinResponse. Free spin responses map to the same spin model.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.Slot.Slot379.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Providers.Spin;
using TelmeRia.Slot.Slot.Slot379.Providers.StartGame;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot379.Providers
{
    public class Slot379MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot379StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot379StartGameResponseProvider _startGameResponseProvider;
        /// <summary>
        /// A generic provider, not a slot-specific one, handles the last start game step.
        /// </summary>
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot379MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot379MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot379MaasFreeSpinRouteProvider _freeSpinRouteProvider;

        public Slot379MaasProviderRegistrar(
            Slot379StartGameRouteProvider startGameRouteProvider,
            Slot379StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot379MaasSpinRouteProvider spinRouteProvider,
            Slot379MaasSpinResponseProvider spinResponseProvider,
            Slot379MaasFreeSpinRouteProvider freeSpinRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;

            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;

            _freeSpinRouteProvider = freeSpinRouteProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            providerFactory.Register<Slot379MaasStartGameResponse, Slot379MaasStartGameModel>(_startGameRouteProvider);
            // Here StartGameResponse is the Slots.Common type from the using alias; the next
            // registration names the core type in full to tell the two apart.
            providerFactory.Register<Slot379MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            providerFactory.Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(
                _regularStartGameProvider);

            providerFactory.Register<Slot379MaasSpinResponse, Slot379MaasSpinModel>(
                _spinRouteProvider
            );
            providerFactory.Register<Slot379MaasSpinModel, TelmeRia.Core.ReelNetAPI.SpinResponse>(
                _spinResponseProvider
            );
            
            // Its target type matches the spin registration above, so the model-to-SpinResponse
            // pair registered there also covers free spin results.
            providerFactory.Register<Slot379MaasFreeSpinResponse, Slot379MaasSpinModel>(
                _freeSpinRouteProvider
            );
        }
    }
}
