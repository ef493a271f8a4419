/*
 * Registers the six Slot361 converters with the provider factory, each keyed by its source and
 * target types, so the factory can chain them. Start game runs from the service response to the
 * Slot361 model, then to the Slots.Common StartGameResponse, then through the regular provider to
 * the Core StartGameResponse. Spin and free-spin responses both map to Slot361MaasSpinModel and
 * share one converter to SpinResponse.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Providers.Spin;
using TelmeRia.Slot.Slot.Slot361.Providers.StartGame;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot361.Providers
{
    public class Slot361MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot361StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot361StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot361MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot361MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot361MaasFreeSpinRouteProvider _freeSpinRouteProvider;

        public Slot361MaasProviderRegistrar(
            Slot361StartGameRouteProvider startGameRouteProvider,
            Slot361StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot361MaasSpinRouteProvider spinRouteProvider,
            Slot361MaasSpinResponseProvider spinResponseProvider,
            Slot361MaasFreeSpinRouteProvider freeSpinRouteProvider)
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
            providerFactory.Register<Slot361MaasStartGameResponse, Slot361MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot361MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            // The two StartGameResponse types differ: the alias points to Slots.Common, and the
            // full name points to Core.ReelNetAPI. This step finishes the start-game chain.
            providerFactory.Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            providerFactory.Register<Slot361MaasSpinResponse, Slot361MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot361MaasSpinModel, SpinResponse>(_spinResponseProvider);
            // The free-spin route targets the same model type as the spin route. Its output
            // therefore reaches the client through the single SpinResponse registration above.
            providerFactory.Register<Slot361MaasFreeSpinResponse, Slot361MaasSpinModel>(_freeSpinRouteProvider);
        }
    }
}
