/*
 * Registers the three game routes "start", "spin" and "freeSpin" with the shared request routing,
 * and binds each route to an ISlot383Service call. Every route is built with the same pipeline
 * order: common decorators, an adapter step, an event-aggregator message, then common exception
 * handlers. BuildAndRegister then adds the route to this configuration. The spin and free-spin
 * routes take their arguments from request DTOs, whose building is set up in
 * Slot383MaasRequestDtoConfiguration.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot383.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Services;

namespace TelmeRia.Slot.Slot.Slot383.Api.ApiService;

public class Slot383MaasRequestConfiguration : MaasRequestRouteConfiguration
{
    public Slot383MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot383Service slotService) :
        base(builderFactory)
    {
        Request<Slot383MaasStartGameModel, Slot383MaasStartGameResponse>("start", slotService.StartGameAsync)
            .WithCommonDecorators()
            .WithStartGameAdapt()
            .WithEventAggregatorMessage()
            .WithCommonExceptionsHandlers()
            .BuildAndRegister(this);

        Request<Slot383MaasSpinModel, Slot383MaasSpinResponse, Slot383SpinRequestDto>("spin",
                dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
            .WithCommonDecorators()
            .WithSpinAdapt()
            .WithEventAggregatorMessage()
            .WithCommonExceptionsHandlers()
            .BuildAndRegister(this);

        // Free spins reuse the spin model type and the spin adapter, but they answer with the
        // free-spin response and pass only the GUID, with no bet.
        Request<Slot383MaasSpinModel, Slot383MaasFreeSpinResponse, Slot383FreeSpinRequestDto>("freeSpin",
                dto => slotService.FreeSpinAsync(dto.RequestGuid))
            .WithCommonDecorators()
            .WithSpinAdapt()
            .WithEventAggregatorMessage()
            .WithCommonExceptionsHandlers()
            .BuildAndRegister(this);
    }
}
