/*
 * Registers three routes, start, spin and freeSpin, on this route configuration. Each route maps
 * to one ISlot408Service call, goes through the same chain of decorator, adapter, event-message
 * and exception-handler steps, and is then added here by BuildAndRegister. The spin and freeSpin
 * names match the routes in the DTO configuration, which fills the request DTOs these handlers
 * read.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Services;

namespace TelmeRia.Slot.Slot.Slot408.Api.ApiService
{
    public class Slot408MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot408MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot408Service slotService) :
            base(builderFactory)
        {
            // Start has no request DTO, so the two-type overload is used and the service method
            // itself is the handler; it takes the start-game adapter where the other two routes
            // take the spin adapter.
            Request<Slot408MaasStartGameModel, Slot408MaasStartGameResponse>("start",
                    slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // The handler passes on the bet and request GUID from the DTO filled for the spin
            // route.
            Request<Slot408MaasSpinModel, Slot408MaasSpinResponse, Slot408SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spin has its own response type but shares the spin model and the spin adapter
            // step, and passes only the request GUID.
            Request<Slot408MaasSpinModel, Slot408MaasFreeSpinResponse, Slot408FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
