/*
 * Wires the game's provider chains into the provider factory, with one registration per pair of
 * source and target types. Start-game data goes from the server response to the game model, then
 * to the common machine StartGameResponse, then to the core StartGameResponse. Spin data goes from
 * the server response to the spin model, then to the core SpinResponse. The free-spin route
 * registers only a first step, which produces the same spin model type that the spin response
 * provider accepts. The constructor only stores the injected providers for RegisterProviders to
 * use.
 */
using Autofac.Features.AttributeFilters;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Providers.Spin;
using TelmeRia.Slot.Slot.Slot383.Providers.StartGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot383.Providers
{
    public class Slot383MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot383StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot383StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;

        private readonly Slot383MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot383MaasSpinResponseProvider _spinResponseProvider;
        
        private readonly Slot383MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        
        public Slot383MaasProviderRegistrar(
            Slot383StartGameRouteProvider startGameRouteProvider,
            Slot383StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot383MaasSpinRouteProvider spinRouteProvider,
            Slot383MaasSpinResponseProvider spinResponseProvider,
            Slot383MaasFreeSpinRouteProvider freeSpinRouteProvider)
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
            providerFactory.Register<Slot383MaasStartGameResponse, Slot383MaasStartGameModel>(_startGameRouteProvider);
            // Each registration's source type is the previous registration's target type, which is
            // what links the three start-game steps.
            providerFactory.Register<Slot383MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            
            providerFactory.Register<Slot383MaasSpinResponse, Slot383MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot383MaasSpinModel, Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
            
            // No second step is registered here for free spins; their Slot383MaasSpinModel output
            // matches the input type of the spin response provider registered above.
            providerFactory.Register<Slot383MaasFreeSpinResponse, Slot383MaasSpinModel>(_freeSpinRouteProvider);
        }
    }
}
