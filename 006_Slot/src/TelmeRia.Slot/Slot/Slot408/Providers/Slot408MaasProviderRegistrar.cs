/*
 * Registers this slot's converters in a provider factory as chains from raw server responses to
 * shared response types. Start-game data goes from the raw response to the slot model, then to the
 * common-library start response, then to the core start response. Spin data goes from the raw
 * response to the slot model and then to the core spin response. Free-spin responses convert into
 * the same spin model as regular spins, so from there on they use the spin converter. All
 * converters come in through the constructor and are only registered here, never called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Providers.Spin;
using TelmeRia.Slot.Slot.Slot408.Providers.StartGame;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot408.Providers;

public class Slot408MaasProviderRegistrar : IProviderRegistrar
{
    private readonly Slot408StartGameRouteProvider _startGameRouteProvider;
    private readonly Slot408StartGameResponseProvider _startGameResponseProvider;
    private readonly StartGameResponseProvider _regularStartGameProvider;

    private readonly Slot408MaasSpinRouteProvider _spinRouteProvider;
    private readonly Slot408MaasSpinResponseProvider _spinResponseProvider;

    private readonly Slot408MaasFreeSpinRouteProvider _freeSpinRouteProvider;
    
    public Slot408MaasProviderRegistrar(Slot408StartGameRouteProvider startGameRouteProvider, 
        Slot408StartGameResponseProvider startGameResponseProvider, 
        StartGameResponseProvider regularStartGameProvider,
        Slot408MaasSpinRouteProvider spinRouteProvider, 
        Slot408MaasSpinResponseProvider spinResponseProvider, 
        Slot408MaasFreeSpinRouteProvider freeSpinRouteProvider)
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
        // Each Register pairs a source type with a target type. Across these three steps, each
        // step's output type is the next step's input, which links them into one chain.
        providerFactory.Register<Slot408MaasStartGameResponse, Slot408MaasStartGameModel>(_startGameRouteProvider);
        providerFactory.Register<Slot408MaasStartGameModel, Slots.Common.API.Model.Machine.StartGameResponse>(_startGameResponseProvider);
        providerFactory.Register<Slots.Common.API.Model.Machine.StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);
        
        providerFactory.Register<Slot408MaasSpinResponse, Slot408MaasSpinModel>(_spinRouteProvider);
        providerFactory.Register<Slot408MaasSpinModel, SpinResponse>(_spinResponseProvider);
        
        // Free spins register only the first step. Everything after the spin model reuses the
        // converter registered for spins.
        providerFactory.Register<Slot408MaasFreeSpinResponse, Slot408MaasSpinModel>(_freeSpinRouteProvider);
    }
}
