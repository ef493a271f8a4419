/*
 * Collects the Slot366 converters through its constructor. When RegisterProviders is called, it
 * registers each one with a provider factory under its source type and target type, so the factory
 * can later look up a converter by that type pair. The start-game converters form a three-step
 * chain in which each target type is the next source type, ending in StartGameResponse. The
 * regular spin, free spin and respin responses all convert into the same Slot366MaasSpinModel, and
 * a single converter then turns that model into a SpinResponse. Nothing is registered until
 * RegisterProviders runs.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.Progress;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot366.Api.Dto;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using TelmeRia.Slot.Slot.Slot366.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using TelmeRia.Slot.Slot.Slot366.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot366.Providers.Spin;
using TelmeRia.Slot.Slot.Slot366.Providers.StartGame;

namespace TelmeRia.Slot.Slot.Slot366.Providers
{
    public class Slot366MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot366ProgressStateProvider _progressStateProvider;
        private readonly Slot366ProgressUpdateProvider _progressUpdateProvider;
        private readonly Slot366StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot366StartGameResponseProvider _startGameResponseProvider;
        /// <summary>
        /// Unlike the other fields, this converter is not Slot366-specific. It performs the last
        /// step of the start-game chain.
        /// </summary>
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot366MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot366MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot366MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot366MaasReSpinRouteProvider _respinRouteProvider;
        private readonly Slot366CollectScatProvider _collectScatProvider;
        private readonly Slot366SplitScatProvider _splitScatProvider;


        /// <summary>
        /// Each converter arrives ready-made from the caller and is stored without checks; the
        /// registrar creates none of them.
        /// </summary>
        public Slot366MaasProviderRegistrar(Slot366ProgressStateProvider progressStateProvider,
            Slot366ProgressUpdateProvider progressUpdateProvider,
            Slot366StartGameRouteProvider startGameRouteProvider,
            Slot366StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot366MaasSpinRouteProvider spinRouteProvider,
            Slot366MaasSpinResponseProvider spinResponseProvider,
            Slot366MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot366MaasReSpinRouteProvider respinRouteProvider,
            Slot366CollectScatProvider collectScatProvider,
            Slot366SplitScatProvider splitScatProvider)
        {
            _progressStateProvider = progressStateProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;

            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _respinRouteProvider = respinRouteProvider;
            _collectScatProvider = collectScatProvider;
            _splitScatProvider = splitScatProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            // The same progress DTO is registered twice with different target models, so one DTO
            // type can resolve to either the progress state or the progress update, depending on
            // the requested target.
            providerFactory.Register<Slot366ProgressDto, MaasProgressStateModel>(_progressStateProvider);
            providerFactory.Register<Slot366ProgressDto, MaasProgressUpdateModel>(_progressUpdateProvider);

            providerFactory.Register<Slot366CollectScatDto, Slot366CollectScatModel>(_collectScatProvider);
            providerFactory.Register<Slot366SplitScatDto, Slot366SplitScatModel>(_splitScatProvider);

            // Three chained steps: the Slot366 response becomes the Slot366 start model, which
            // becomes the Slots.Common machine StartGameResponse, which in turn becomes the
            // unqualified StartGameResponse. The two StartGameResponse names refer to different
            // types.
            providerFactory.Register<Slot366MaasStartGameResponse, Slot366MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot366MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(_regularStartGameProvider);

            providerFactory.Register<Slot366MaasSpinModel, SpinResponse>(_spinResponseProvider);

            // Free spin and respin responses share the target model of the regular spin, so all
            // three reach the client through the one SpinResponse converter registered above.
            providerFactory.Register<Slot366MaasSpinResponse, Slot366MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot366MaasFreeSpinResponse, Slot366MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Slot366MaasReSpinResponse, Slot366MaasSpinModel>(_respinRouteProvider);
        }
    }
}
