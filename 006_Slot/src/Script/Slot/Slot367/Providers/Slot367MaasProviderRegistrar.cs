/*
 * Wires this slot's converters into the provider factory, each keyed by its source and target
 * type, so the factory can chain them. Start game goes through three hops: the raw start-game
 * response becomes Slot367MaasStartGameModel, then the common StartGameResponse, then the core
 * StartGameResponse. A spin goes from its raw response to Slot367MaasSpinModel and then to the
 * core SpinResponse. Free spins and respins only convert to that same spin model, so they reuse
 * the spin model's last step. The constructor only stores the injected providers; nothing is
 * converted until RegisterProviders is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;
using TelmeRia.Slot.Slot.Slot367.Providers.Spin;
using TelmeRia.Slot.Slot.Slot367.Providers.StartGame;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot367.Providers
{
    public class Slot367MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot367StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot367StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot367MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot367MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot367MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot367MaasReSpinRouteProvider _reSpinRouteProvider;

        public Slot367MaasProviderRegistrar(
            Slot367StartGameRouteProvider startGameRouteProvider,
            Slot367StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot367MaasSpinRouteProvider spinRouteProvider,
            Slot367MaasSpinResponseProvider spinResponseProvider,
            Slot367MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot367MaasReSpinRouteProvider reSpinRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _reSpinRouteProvider = reSpinRouteProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            // Start-game chain; each registration's target type is the next one's source type.
            providerFactory.Register<Slot367MaasStartGameResponse, Slot367MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot367MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            // The Core.ReelNetAPI qualifier is needed because the StartGameResponse alias above
            // points at the Slots.Common type of the same name.
            providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            
            providerFactory.Register<Slot367MaasSpinResponse, Slot367MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot367MaasSpinModel, Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
            
            // Free-spin and respin responses map to Slot367MaasSpinModel, so the
            // model-to-SpinResponse registration above also serves them.
            providerFactory.Register<Slot367MaasFreeSpinResponse, Slot367MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Slot367MaasReSpinResponse, Slot367MaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
