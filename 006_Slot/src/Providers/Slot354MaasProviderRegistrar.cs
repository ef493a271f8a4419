/*
 * Registers this slot's converters with the provider factory, each keyed by its source and target
 * types, so the factory can chain them. Start-game data goes from the server response to the slot
 * model, then to the common StartGameResponse, then to the core StartGameResponse. Spin, free-spin
 * and re-spin responses each convert to the same spin model, and that model converts to
 * SpinResponse, so all three server shapes end on one output type. Every converter arrives already
 * built through the constructor.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot354.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Providers.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Providers.Spin;
using TelmeRia.Slot.Slot.Slot354.Providers.StartGame;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot354.Providers
{
    /// <summary>
    /// Holds one instance of each converter, so RegisterProviders only registers and creates
    /// nothing.
    /// </summary>
    public class Slot354MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot354StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot354StartGameResponseProvider _startGameResponseProvider;
        private readonly Slot354MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot354MaasSpinResponseProvider _spinResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot354MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot354MaasReSpinRouteProvider _reSpinRouteProvider;

        public Slot354MaasProviderRegistrar(Slot354StartGameResponseProvider startGameResponseProvider,
            Slot354StartGameRouteProvider startGameRouteProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot354MaasSpinRouteProvider spinRouteProvider,
            Slot354MaasSpinResponseProvider spinResponseProvider,
            Slot354MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot354MaasReSpinRouteProvider reSpinRouteProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _startGameRouteProvider = startGameRouteProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _reSpinRouteProvider = reSpinRouteProvider;
        }

        public void RegisterProviders(IProviderFactory providerFactory)
        {
            providerFactory.Register<Slot354MaasStartGameResponse, Slot354MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Slot354MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            // The alias makes the source the Slots.Common type, while the target is the core type
            // named in full. The two types share a name, so swapping them would register a
            // different conversion.
            providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            
            providerFactory.Register<Slot354MaasSpinResponse, Slot354MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Slot354MaasSpinModel, SpinResponse>(_spinResponseProvider);
            
            // Free-spin and re-spin converters target the same model type as normal spins, which
            // matches the source type of the model-to-SpinResponse provider registered above.
            providerFactory.Register<Slot354MaasFreeSpinResponse, Slot354MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Slot354MaasReSpinResponse, Slot354MaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
