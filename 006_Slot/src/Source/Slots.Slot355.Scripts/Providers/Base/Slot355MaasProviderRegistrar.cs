/*
 * Registers the converters that turn this slot's server responses into models, and those models
 * into the core client responses. Start game runs through three steps:
 * Slot355MaasStartGameResponse to Slot355MaasStartGameModel, then to the common StartGameResponse,
 * then to the core StartGameResponse. Regular, free and power play spin responses all convert into
 * the same Slot355MaasSpinModel, and only that model has a further converter to the core
 * SpinResponse. Sticky icon and replacement DTOs get their own converters. Every provider arrives
 * through the constructor and is only handed to the factory when RegisterProviders is called.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Providers.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Providers.Replacements;
using TelmeRia.Slot.Slot.Slot355.Providers.Spin;
using TelmeRia.Slot.Slot.Slot355.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot355.Providers
{
    public class Slot355MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot355StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot355StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot355MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot355MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot355MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot355MaasPowerPlayRouteProvider _powerPlayRouteProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;
        private readonly Slot355ViewReelsReplacementsProvider _viewReelsReplacementsProvider;
        private readonly Slot355IconsReplacementProvider _iconsReplacementProvider;

        /// <summary>
        /// Constructor parameter order differs from field order: the power play route provider
        /// comes last. Callers that pass arguments by position must follow this signature.
        /// </summary>
        public Slot355MaasProviderRegistrar(
            Slot355StartGameRouteProvider startGameRouteProvider,
            Slot355StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot355MaasSpinRouteProvider spinRouteProvider,
            Slot355MaasSpinResponseProvider spinResponseProvider,
            Slot355MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot355NewStickyIconsProvider stickyIconsProvider,
            Slot355ViewReelsReplacementsProvider viewReelsReplacementsProvider,
            Slot355IconsReplacementProvider iconsReplacementProvider,
            Slot355MaasPowerPlayRouteProvider powerPlayRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _powerPlayRouteProvider = powerPlayRouteProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _viewReelsReplacementsProvider = viewReelsReplacementsProvider;
            _iconsReplacementProvider = iconsReplacementProvider;
        }
        
        /// <summary>
        /// Each Register call binds a source type and a target type to one provider, so a type may
        /// appear as a source more than once as long as the target differs.
        /// </summary>
        public void RegisterProviders(TelmeRia.Core.ReelNetAPI.IProviderFactory providerFactory)
        {
            providerFactory.Register<Slot355MaasStartGameResponse, Slot355MaasStartGameModel>(_startGameRouteProvider);
            // The StartGameResponse named here is the Slots.Common type selected by the alias at
            // the top of the file, not the core type of the same name.
            providerFactory.Register<Slot355MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            // The last start game step uses the general StartGameResponseProvider rather than a
            // slot-specific one; it maps the common response onto the core
            // TelmeRia.Core.ReelNetAPI.StartGameResponse.
            providerFactory.Register<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);

            providerFactory.Register<Slot355MaasSpinResponse, Slot355MaasSpinModel>(_spinRouteProvider);
            // This single converter produces the core SpinResponse for all three spin kinds,
            // because free spin and power play responses are converted into the same
            // Slot355MaasSpinModel below.
            providerFactory.Register<Slot355MaasSpinModel, TelmeRia.Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);

            // Free spin and power play responses have their own route providers but share the
            // regular spin model, so any field they need must exist on Slot355MaasSpinModel.
            providerFactory.Register<Slot355MaasFreeSpinResponse, Slot355MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Slot355MaasPowerPlaySpinResponse, Slot355MaasSpinModel>(_powerPlayRouteProvider);
            
            providerFactory.Register<Slot355NewStickyIconsDto, Slot355StickyIconsModel>(_stickyIconsProvider);
            providerFactory.Register<Slot355ReplacementsDto, Slot355ViewReelsReplacementsModel>(_viewReelsReplacementsProvider);
            // Slot355ReplacementsDto is registered twice. The target type selects the provider:
            // view reel replacements for display, or icon replacements keyed by reel engine
            // position.
            providerFactory.Register<Slot355ReplacementsDto, Slot355IconReplacementsModel>(_iconsReplacementProvider);
        }
    }
}
