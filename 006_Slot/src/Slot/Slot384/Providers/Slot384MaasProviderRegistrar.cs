/*
 * Registers the Slot384 conversion providers with a provider factory, each one under its input and
 * output type pair. The type pairs form chains. A start game reply becomes a start game model,
 * then the common StartGameResponse, then the core StartGameResponse. A spin reply becomes a spin
 * model and then a SpinResponse. Free spin replies and free spin mode selection replies also
 * become the spin model, which is the input type the spin response provider is registered for. The
 * constructor only stores the injected providers, so the factory can convert these types only
 * after RegisterProviders has run.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpinsSelection;
using TelmeRia.Slot.Slot.Slot384.Providers.Spin;
using TelmeRia.Slot.Slot.Slot384.Providers.StartGame;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot384.Providers
{
    public class Slot384MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot384StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot384StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot384MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot384MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot384MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot384FreeSpinsSelectionRouteProvider _freeSpinSelectionRouteProvider;

        public Slot384MaasProviderRegistrar(Slot384StartGameRouteProvider startGameRouteProvider,
            Slot384StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot384MaasSpinRouteProvider spinRouteProvider,
            Slot384MaasSpinResponseProvider spinResponseProvider,
            Slot384MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot384FreeSpinsSelectionRouteProvider freeSpinSelectionRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _freeSpinSelectionRouteProvider = freeSpinSelectionRouteProvider;
        }

        /// <summary>
        /// Each Register call keys a provider by its input and output types, so each step's output
        /// type must match the next step's input type for a chain to connect.
        /// </summary>
        public void RegisterProviders(IProviderFactory providerFactory)
        {
            // start game
            providerFactory.Register<Slot384MaasStartGameResponse, Slot384MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot384MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);

            // core start game
            providerFactory.Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);

            // spin
            providerFactory.Register<Slot384MaasSpinResponse, Slot384MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot384MaasSpinModel, SpinResponse>(_spinResponseProvider);

            // free spins
            providerFactory.Register<Slot384MaasFreeSpinResponse, Slot384MaasSpinModel>(_freeSpinRouteProvider);
            // The selection reply produces the same model type as ordinary free spins, so both go
            // on to the spin response provider registered above.
            providerFactory.Register<Slot384MaasSelectFreeSpinModeResponse, Slot384MaasSpinModel>(_freeSpinSelectionRouteProvider);
        }
    }
}
