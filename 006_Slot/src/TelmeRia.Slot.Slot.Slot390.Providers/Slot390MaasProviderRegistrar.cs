/*
 * Registers the Slot390 converters with the provider factory, each under its source and target
 * type pair. Start-game data can pass through three registered steps: server response to
 * Slot390StartGameModel, that model to the common StartGameResponse, and that to the unqualified
 * StartGameResponse. A regular spin response becomes Slot390MaasSpinModel and then SpinResponse.
 * The mini-game, free-spin and re-spin responses are each mapped straight onto
 * Slot390MaasSpinModel. Nothing is registered until RegisterProviders is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot390.Model;

namespace TelmeRia.Slot.Slot.Slot390.Providers
{
    public class Slot390MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot390MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot390MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot390StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot390StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot390MiniGameRouteProvider _miniGameRouteProvider;
        private readonly Slot390MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot390MaasReSpinRouteProvider _reSpinRouteProvider;

        /// <summary>
        /// The registrar keeps the injected converters and passes these same instances to the
        /// factory.
        /// </summary>
        public Slot390MaasProviderRegistrar(Slot390MaasSpinResponseProvider spinResponseProvider, Slot390MaasSpinRouteProvider spinRouteProvider, Slot390StartGameRouteProvider startGameRouteProvider,
            Slot390StartGameResponseProvider startGameResponseProvider, StartGameResponseProvider regularStartGameProvider, Slot390MiniGameRouteProvider miniGameRouteProvider,
            Slot390MaasFreeSpinRouteProvider freeSpinRouteProvider, Slot390MaasReSpinRouteProvider reSpinRouteProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _spinRouteProvider = spinRouteProvider;
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _miniGameRouteProvider = miniGameRouteProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _reSpinRouteProvider = reSpinRouteProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            providerFactory.Register<Slot390MaasStartGameResponse, Slot390StartGameModel>(_startGameRouteProvider);
            // Slots.Common is fully qualified here because the regular start-game registration
            // below uses an unqualified StartGameResponse from the imported namespaces, which is a
            // different type.
            providerFactory.Register<Slot390StartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);

            providerFactory.Register<Slot390MaasSpinResponse, Slot390MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot390MaasSpinModel, SpinResponse>(_spinResponseProvider);

            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, StartGameResponse>(_regularStartGameProvider);
            
            // These three share Slot390MaasSpinModel as their target with the spin route, so every
            // kind of server response lands on one model type.
            providerFactory.Register<Slot390MaasMiniGameResponse, Slot390MaasSpinModel>(_miniGameRouteProvider);
            providerFactory.Register<Slot390MaasFreeSpinResponse, Slot390MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Slot390MaasReSpinResponse, Slot390MaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
