/*
 * Registers converters with the provider factory so that raw server responses become the responses
 * the game layer uses. Start-game data passes through three steps: the raw start-game response
 * becomes a Slot376MaasStartGameModel, then the common StartGameResponse, then the core
 * StartGameResponse. Spin data passes through two steps: the raw spin response becomes a
 * Slot376MaasSpinModel, then a core SpinResponse. Free-spin responses are registered only as far
 * as the same Slot376MaasSpinModel type, so the spin model's onward registration is the only one
 * here that leads further. The constructor only stores the providers; nothing reaches the factory
 * until RegisterProviders runs.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Providers.Spin;
using TelmeRia.Slot.Slot.Slot376.Providers.StartGame;
using Slots.Common.API.Model.Machine;
using ReelsStartGameResponseProvider = TelmeRia.Slot.ReelNetAPI.Providers.StartGameResponseProvider;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot376.Providers;

public class Slot376MaasProviderRegistrar : ReelNetAPI.IProviderRegistrar
{
    private readonly Slot376StartGameRouteProvider _startGameRouteProvider;
    private readonly Slot376StartGameResponseProvider _startGameResponseProvider;
    /// <summary>
    /// Shared start-game provider, aliased at the top of the file, that covers the last start-game
    /// step from the common response type to the core one.
    /// </summary>
    private readonly ReelsStartGameResponseProvider _regularStartGameProvider;

    private readonly Slot376MaasSpinRouteProvider _spinRouteProvider;
    private readonly Slot376MaasSpinResponseProvider _spinResponseProvider;

    private readonly Slot376MaasFreeSpinRouteProvider _freeSpinRouteProvider; 

    public Slot376MaasProviderRegistrar(Slot376StartGameRouteProvider startGameRouteProvider,
        Slot376StartGameResponseProvider startGameResponseProvider, ReelsStartGameResponseProvider regularStartGameProvider, Slot376MaasSpinRouteProvider spinRouteProvider, Slot376MaasSpinResponseProvider spinResponseProvider, Slot376MaasFreeSpinRouteProvider freeSpinRouteProvider)
    {
        _startGameRouteProvider = startGameRouteProvider;
        _startGameResponseProvider = startGameResponseProvider;
        _regularStartGameProvider= regularStartGameProvider;
        _spinRouteProvider = spinRouteProvider;
        _spinResponseProvider = spinResponseProvider;
        _freeSpinRouteProvider = freeSpinRouteProvider;
    }

    public void RegisterProviders(IProviderFactory providerFactory)
    {
        providerFactory.Register<Slot376MaasStartGameResponse, Slot376MaasStartGameModel>(_startGameRouteProvider);
        providerFactory.Register<Slot376MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
        // Links the common response produced on the line above to the core type, which completes
        // the start-game chain.
        providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
        
        providerFactory.Register<Slot376MaasSpinResponse, Slot376MaasSpinModel>(_spinRouteProvider);
        providerFactory.Register<Slot376MaasSpinModel, Core.ReelNetAPI.SpinResponse>(_spinResponseProvider);
        
        // The free-spin converter outputs the same model type as regular spins.
        providerFactory.Register<Slot376MaasFreeSpinResponse, Slot376MaasSpinModel>(_freeSpinRouteProvider);
    }
}
