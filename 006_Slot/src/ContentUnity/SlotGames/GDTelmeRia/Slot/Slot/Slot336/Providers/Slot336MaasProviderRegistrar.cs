/*
 * Registers seven converters with the provider factory, forming two conversion chains keyed by
 * source and target type. The start-game chain runs from the start-game response DTO to the
 * start-game model, then to the common StartGameResponse, then to the core StartGameResponse. The
 * spin, free-spin and re-spin response DTOs each convert to the same spin model, which one
 * provider then turns into a SpinResponse. The constructor only stores the injected converters,
 * and nothing is registered until RegisterProviders is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.Spin;
using TelmeRia.Slot.Slot.Slot336.Providers.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Providers.ReSpin;
using BarMaasProvider = TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame.Slot336MaasStartGameResponse;
using BarMaasModel = TelmeRia.Slot.Slot.Slot336.Model.StartGame.Slot336MaasStartGameModel;
using BarMaasModelBonus = TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin.Slot336MaasSpinResponse;
using BarMaasSpinModel = TelmeRia.Slot.Slot.Slot336.Model.Spin.Slot336MaasSpinModel;

namespace TelmeRia.Slot.Slot.Slot336.Providers
{
    public class Slot336MaasProviderRegistrar : IProviderRegistrar
    {
        private readonly Slot336MaasStartGameRouteProvider _startGameRouteProvider;
        private readonly StartGameResponseProvider _regularStartGameProvider;
        private readonly Slot336MaasSpinRouteProvider _maasSpinRouteProvider;
        private readonly Slot336MaasSpinResponseProvider _spinResponseProvider;
        private readonly Slot336MaasStartGameResponseProvider _startGameResponseProvider;
        private readonly Slot336MaasFreeSpinRouteProvider _freeSpinRouteProvider;
        private readonly Slot336MaasReSpinRouteProvider _reSpinRouteProvider;

        public Slot336MaasProviderRegistrar(Slot336MaasStartGameRouteProvider startGameRouteProvider,
            StartGameResponseProvider regularStartGameProvider,
            Slot336MaasSpinRouteProvider maasSpinRouteProvider,
            Slot336MaasSpinResponseProvider spinResponseProvider,
            Slot336MaasStartGameResponseProvider startGameResponseProvider,
            Slot336MaasFreeSpinRouteProvider freeSpinRouteProvider,
            Slot336MaasReSpinRouteProvider reSpinRouteProvider)
        {
            _startGameRouteProvider = startGameRouteProvider;
            _regularStartGameProvider = regularStartGameProvider;
            _maasSpinRouteProvider = maasSpinRouteProvider;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _freeSpinRouteProvider = freeSpinRouteProvider;
            _reSpinRouteProvider = reSpinRouteProvider;
        }

        /// <summary>
        /// Each Register call keys a converter by its input and output types, so each pair appears
        /// once here; the factory's handling of a pair registered twice is not decided in this
        /// class.
        /// </summary>
        public void RegisterProviders(IProviderFactory providerFactory)
        {
            // The first step of the start-game chain: the BarMaasProvider alias names the
            // start-game response DTO and the BarMaasModel alias names the start-game model.
            providerFactory.Register<BarMaasProvider, BarMaasModel>(_startGameRouteProvider);
            providerFactory.Register<BarMaasModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
            // This converter is the only one not specific to this slot, and it links the common
            // response type to the core response type, ending the start-game chain.
            providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
            // The BarMaasModelBonus alias names the spin response DTO, not a bonus type.
            providerFactory.Register<BarMaasModelBonus, BarMaasSpinModel>(_maasSpinRouteProvider);
            providerFactory.Register<BarMaasSpinModel, SpinResponse>(_spinResponseProvider);
            // Free-spin and re-spin responses reuse the spin model as their output, so all three
            // routes reach SpinResponse through the single converter registered above.
            providerFactory.Register<TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin.Slot336MaasFreeSpinResponse, BarMaasSpinModel>(_freeSpinRouteProvider);
            providerFactory.Register<TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin.Slot336MaasReSpinResponse, BarMaasSpinModel>(_reSpinRouteProvider);
        }
    }
}
