/*
 * Registers four named request routes on construction ("start", "spin", "freeSpin",
 * "selectFreeSpinMode"), each tying a route name to a call on the slot service. Every route is
 * built with the same chain: common decorators, an adapt step, an event aggregator message, common
 * exception handlers, and finally BuildAndRegister(this). Only "start" uses the start-game
 * adapter; the other three use the spin adapter. Routes are registered in constructor order, so
 * all four exist once the configuration object is created.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Services;

namespace TelmeRia.Slot.Slot.Slot384.Api.ApiService
{
    public class Slot384MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot384MaasRequestConfiguration(
            MaasRequestBuilderFactory builderFactory,
            ISlot384Service slotService) : base(builderFactory)
        {
            // Start takes no request DTO, so it has only model and response type arguments and
            // passes the service method as a method group.
            Request<Slot384MaasStartGameModel, Dto.StartGame.Slot384MaasStartGameResponse>(
                    "start",
                    slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // The lambda unpacks the third type argument, Slot384SpinRequestDto, and forwards its
            // SpinBet and RequestGuid to the service.
            Request<Slot384MaasSpinModel, Slot384MaasSpinResponse, Slot384SpinRequestDto>(
                    "spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // Free spin results go through the spin adapter and share the Slot384MaasSpinModel
            // type argument used by regular spins.
            Request<Slot384MaasSpinModel, Dto.FreeSpins.Slot384MaasFreeSpinResponse, Dto.FreeSpins.Slot384FreeSpinRequestDto>(
                    "freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // Mode selection also targets the spin model, forwarding the request GUID and the raw
            // choice string.
            Request<Slot384MaasSpinModel, Dto.FreeSpins.Slot384MaasSelectFreeSpinModeResponse, Dto.FreeSpins.Slot384FreeSpinSelectionRequestDto>(
                    "selectFreeSpinMode",
                    dto => slotService.SelectFreeSpinModeAsync(dto.RequestGuid, dto.choice))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
