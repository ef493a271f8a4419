/*
 * Registers the converters for this slot's server messages with the provider factory. Each
 * registration names an input type and an output type, and the types form chains. The start game
 * response becomes the start game model, then the common StartGameResponse, then the core
 * StartGameResponse. The spin response becomes the spin model, then SpinResponse. Free-spin and
 * re-spin responses both convert into the same spin model, so that model is their only shared type
 * with the spin chain. The registrar holds no state beyond the injected converters, and each
 * converter is registered once per call.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Model;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using TelmeRia.Slot.Slot.Slot349.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot349.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Providers.Spin;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot349.Providers
{
    public class Slot349MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot349StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot349StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot349MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot349MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot349MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot349MaasReSpinRouteProvider _reSpinRouteProvider;

        public Slot349MaasProviderRegistrar(Slot349StartGameRouteProvider startGameRouteProvider,
            Slot349StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider, Slot349MaasSpinRouteProvider spinRouteProvider,
            Slot349MaasSpinResponseProvider spinResponseProvider,
            Slot349MaasFreeSpinRouteProvider freeSpinRouteProvider, 
            Slot349MaasReSpinRouteProvider reSpinRouteProvider)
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
            // The common StartGameResponse here is the aliased Slots.Common type, while the last
            // type argument is spelled out as the core one.
            providerFactory.Register<Slot349MaasStartGameResponse, Slot349MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot349MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            providerFactory.Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
                
            providerFactory.Register<Slot349MaasSpinResponse, Slot349MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot349MaasSpinModel, SpinResponse>(_spinResponseProvider);
            
            
            // Only a route converter is registered for free spins. Its output is the spin model,
            // which is the input type of the spin response converter registered above.
            providerFactory.Register<Slot349MaasFreeSpinResponse, Slot349MaasSpinModel>(_freeSpinRouteProvider);
            
            
            // Re-spins also end in the spin model and have no separate converter to SpinResponse.
            providerFactory.Register<Slot349MaasReSpinResponse, Slot349MaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
