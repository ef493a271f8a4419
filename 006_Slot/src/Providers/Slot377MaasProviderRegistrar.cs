/*
 * Registers the Slot377 converters with a provider factory, each under a source and target type
 * pair. Start-game data goes through three steps: the API response becomes a
 * Slot377MaasStartGameModel, that model becomes the common Machine StartGameResponse, and that
 * becomes the core ReelNetAPI StartGameResponse. Spin, free-spin and pick-bonus responses all map
 * into the one Slot377MaasSpinModel. Only that model has a converter on to SpinResponse. The
 * providers arrive ready-made through the constructor. This class only holds them until
 * RegisterProviders hands them to the factory.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Providers.PickBonusRouteProvider;
using TelmeRia.Slot.Slot.Slot377.Providers.Spin;
using TelmeRia.Slot.Slot.Slot377.Providers.StartGame;

namespace TelmeRia.Slot.Slot.Slot377.Providers
{
    public class Slot377MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot377StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot377StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot377MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot377MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot377MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot377MaasPickBonusRouteProvider _pickBonusRouteProvider;

        public Slot377MaasProviderRegistrar(
            Slot377StartGameRouteProvider startGameRouteProvider,
            Slot377StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot377MaasSpinRouteProvider spinRouteProvider,
            Slot377MaasSpinResponseProvider spinResponseProvider,
            Slot377MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot377MaasPickBonusRouteProvider pickBonusRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _pickBonusRouteProvider = pickBonusRouteProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            providerFactory.Register<Slot377MaasStartGameResponse, Slot377MaasStartGameModel>(_startGameRouteProvider);
            // Two types named StartGameResponse are in scope, so full names select the common
            // Machine type here and the core ReelNetAPI type in the next step of the chain.
            providerFactory.Register<Slot377MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            
            providerFactory.Register<Slot377MaasSpinResponse, Slot377MaasSpinModel>(_spinRouteProvider);
            // This is the single converter out of the spin model. The free-spin and pick-bonus
            // responses registered below reach SpinResponse only through it.
            providerFactory.Register<Slot377MaasSpinModel, SpinResponse>(_spinResponseProvider);

            // Free-spin responses reuse the spin model as their target, so later code deals with
            // one model type whichever call produced it.
            providerFactory.Register<Slot377MaasFreeSpinResponse, Slot377MaasSpinModel>(_freeSpinRouteProvider);
            
            // Pick-bonus responses also land in the shared spin model rather than a bonus-specific
            // one.
            providerFactory.Register<Slot377MaasPickBonusResponse, Slot377MaasSpinModel>(_pickBonusRouteProvider);
        }
    }
}
