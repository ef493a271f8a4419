/*
 * Wires the Slot369 converters into a provider factory as typed source-to-target pairs, so each
 * server reply moves through a fixed chain of conversions. A start-game reply goes from its DTO to
 * a slot-specific model, then to the common machine StartGameResponse, and then to the core
 * ReelNetAPI StartGameResponse. Spin, free-spin and respin DTOs all convert into the same spin
 * model, and one provider turns that model into the core SpinResponse. The constructor only stores
 * the injected instances. Nothing is registered until RegisterProviders is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Providers.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot369.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Providers.Respins;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;
using StartGameResponseProvider = TelmeRia.Slot.ReelNetAPI.Providers.StartGameResponseProvider;

namespace TelmeRia.Slot.Slot.Slot369.Api.Providers
{
    /// <summary>
    /// Holds seven provider instances, each of which is registered once under its own source and
    /// target type pair.
    /// </summary>
    public class Slot369MaasProviderRegistrar: IProviderRegistrar
    {
        private readonly Slot369StartGameRouteProvider _startGameRouteProvider;
        private readonly Slot369StartGameResponseProvider _startGameResponseProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot369MaasSpinRouteProvider _spinRouteProvider;
        private readonly Slot369MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot369MaasFreeSpinsRouteProvider _freeSpinRouteProvider;
        private readonly Slot369MaasReSpinsRouteProvider _reSpinRouteProvider;


        public Slot369MaasProviderRegistrar(
            Slot369StartGameRouteProvider startGameRouteProvider,
            Slot369StartGameResponseProvider startGameResponseProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot369MaasSpinRouteProvider spinRouteProvider, 
            Slot369MaasSpinResponseProvider spinResponseProvider,
            Slot369MaasFreeSpinsRouteProvider freeSpinRouteProvider,
            Slot369MaasReSpinsRouteProvider reSpinRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _spinRouteProvider = spinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _reSpinRouteProvider = reSpinRouteProvider;
        }

        /// <summary>
        /// Each generic pair names the source and target of one conversion step. The target of one
        /// step matches the source of the next, so a replaced provider must keep the same types or
        /// the chain breaks.
        /// </summary>
        public void RegisterProviders(IProviderFactory providerFactory)
        {
            providerFactory.Register<Dto.StartGame.Slot369MaasStartGameResponse, Model.Slot369MaasStartGameModel>(_startGameRouteProvider);
            providerFactory.Register<Model.Slot369MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
            // The third start-game step uses the shared StartGameResponseProvider rather than a
            // Slot369 one. It bridges the common machine response and the core ReelNetAPI
            // response, which share a name but are different types.
            providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            providerFactory.Register<Dto.Spin.Slot369MaasSpinResponse, Model.Slot369MaasSpinModel>(_spinRouteProvider);
            providerFactory.Register<Model.Slot369MaasSpinModel, Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
            // Free-spin and respin replies target Slot369MaasSpinModel, like regular spins. The
            // one model-to-SpinResponse registration above therefore serves all three kinds of
            // round.
            providerFactory.Register<Dto.FreeSpins.Slot369MaasFreeSpinResponse, Model.Slot369MaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<Dto.ReSpins.Slot369MaasReSpinResponse, Model.Slot369MaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
