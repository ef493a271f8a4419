/*
 * Registers the Slot370 conversion steps with the provider factory as typed source-to-target
 * pairs. Start game has three links: the Slot370 start-game DTO becomes a Slot370 model, then the
 * common StartGameResponse, then the core StartGameResponse. A regular spin goes from response DTO
 * to model to SpinResponse. The free-spin DTO maps into the same Slot370MaasSpinModel, so the one
 * model-to-SpinResponse provider serves both spins. Every provider arrives through the constructor
 * and is held as-is until RegisterProviders runs.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.ReelNetAPI;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common.API.Model.Machine;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Slot.Slot.Slot370.Providers;

public class Slot370MaasProviderRegistrar : IProviderRegistrar
{
    /// <summary>
    /// One field per registered conversion; each is used exactly once in RegisterProviders.
    /// </summary>
    private readonly Slot370StartGameRouteProvider _startGameRouteProvider;
    private readonly Slot370StartGameResponseProvider _startGameResponseProvider;
    private readonly StartGameResponseProvider _regularStartGameProvider;
    private readonly Slot370MaasSpinRouteProvider _spinRouteProvider;
    private readonly Slot370MaasSpinResponseProvider _spinResponseProvider;
    private readonly Slot370MaasFreeSpinRouteProvider _freeSpinRouteProvider;


    public Slot370MaasProviderRegistrar(
        Slot370StartGameRouteProvider startGameRouteProvider,
        Slot370StartGameResponseProvider startGameResponseProvider,
        StartGameResponseProvider regularStartGameProvider,
        Slot370MaasSpinRouteProvider spinRouteProvider,
        Slot370MaasSpinResponseProvider spinResponseProvider,
        Slot370MaasFreeSpinRouteProvider freeSpinRouteProvider)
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
        // In each pair the first type parameter is the input and the second the output, and each
        // chain's output type is the next step's input type.
        providerFactory.Register<Slot370MaasStartGameResponse, Slot370MaasStartGameModel>(_startGameRouteProvider);
        providerFactory
                .Register<Slot370MaasStartGameModel, StartGameResponse>(_startGameResponseProvider);
        // Two types named StartGameResponse meet here: the alias points to the Slots.Common one,
        // and the target is qualified as the core ReelNetAPI one.
        providerFactory.Register<StartGameResponse, Core.ReelNetAPI.StartGameResponse>(_regularStartGameProvider);

        providerFactory.Register<Slot370MaasSpinResponse, Slot370MaasSpinModel>(_spinRouteProvider);
        // The free-spin registration below adds no model-to-response step of its own; its output
        // type is the model that this provider already maps to SpinResponse.
        providerFactory.Register<Slot370MaasSpinModel, SpinResponse>(_spinResponseProvider);

        // free spin
        providerFactory.Register<Slot370MaasFreeSpinResponse, Slot370MaasSpinModel>(_freeSpinRouteProvider);
    }
}
