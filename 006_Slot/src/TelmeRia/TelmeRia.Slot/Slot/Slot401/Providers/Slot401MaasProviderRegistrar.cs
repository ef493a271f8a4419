/*
 * Hands every Slot401 converter to the provider factory, with one Register call per source and
 * target type pair. Start game runs through three steps: server response to Slot401 model, model
 * to the common StartGameResponse, then into the other StartGameResponse type through the regular
 * start-game provider. Spin, free-spin and respin responses all convert into the same
 * Slot401MaasSpinModel, so a single spin-model-to-SpinResponse provider serves all three. Both
 * sticky-icon DTO types map to Slot355StickyIconsModel.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Providers.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot349.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Providers.Sticky;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot401.Providers.Spin;
using TelmeRia.Slot.Slot.Slot401.Providers.StartGame;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Model;

namespace TelmeRia.Slot.Slot.Slot401.Providers
{
    public class Slot401MaasProviderRegistrar : IProviderRegistrar
    {
        /// <summary>
        /// Each field holds a provider instance received through the constructor. It is passed to
        /// the factory unchanged and is not used in any other way.
        /// </summary>
        private readonly Slot401StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot401StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot401MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot401MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot401MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot401MaasReSpinRouteProvider _respinRouteProvider;
        private readonly Slot355NewStickyIconsProvider _stickyIconsProvider;
        private readonly Slot355PreviousStickyIconsProvider _previousStickyIconsProvider;

        public Slot401MaasProviderRegistrar(
            Slot401StartGameRouteProvider startGameRouteProvider,
            Slot401StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot401MaasSpinRouteProvider spinRouteProvider,
            Slot401MaasSpinResponseProvider spinResponseProvider,
            Slot401MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot401MaasReSpinRouteProvider respinRouteProvider,
            Slot355NewStickyIconsProvider stickyIconsProvider,
            Slot355PreviousStickyIconsProvider previousStickyIconsProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _respinRouteProvider = respinRouteProvider;
            _stickyIconsProvider = stickyIconsProvider;
            _previousStickyIconsProvider = previousStickyIconsProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            // The three start-game registrations form a chain, where each target type is the
            // source type of the next registration.
            providerFactory.Register<Slot401MaasStartGameResponse, Slot401MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot401MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            // The fully qualified name separates the common StartGameResponse from the
            // StartGameResponse type that this file's usings resolve.
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(_regularStartGameProvider);

            providerFactory.Register<Slot401MaasSpinResponse, Slot401MaasSpinModel>(_spinRouteProvider);
            // This is the only registration whose source is the spin model, so spin, free-spin and
            // respin results all reach the client through it.
            providerFactory.Register<Slot401MaasSpinModel, SpinResponse>(_spinResponseProvider);

            // Free spins convert into the spin model, so their output also goes through the spin
            // response provider registered above.
            providerFactory.Register<Slot401MaasFreeSpinResponse, Slot401MaasSpinModel>(_freeSpinRouteProvider);

            // Respins convert into the same spin model and share that output conversion too.
            providerFactory.Register<Slot401MaasReSpinResponse, Slot401MaasSpinModel>(_respinRouteProvider);

            // Both sticky-icon sources end in the same model type: one from new sticky icons, the
            // other from replacement data.
            providerFactory.Register<Slot355NewStickyIconsDto, Slot355StickyIconsModel>(_stickyIconsProvider);
            providerFactory.Register<Slot355ReplacementsDto, Slot355StickyIconsModel>(_previousStickyIconsProvider);
        }
    }
}
