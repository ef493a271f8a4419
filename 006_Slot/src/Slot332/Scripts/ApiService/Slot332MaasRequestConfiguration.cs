/*
 * Registers this slot's three server routes. Each route name is bound to an ISlot332Service call,
 * a response type and the model it is adapted into. Every registration runs the same chain: common
 * decorators, an adapt step, an event-aggregator message and common exception handlers.
 * BuildAndRegister then adds it to this configuration.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Slot.Slot.Slot332.Services;

namespace TelmeRia.Slot.Slot.Slot332.ApiService
{
    public class Slot332MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot332MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot332Service slotService) : base(builderFactory)
        {
            // Start takes no request DTO and uses the start-game adapter instead of the spin
            // adapter.
            Request<Slot332StartGameModel, Slot332MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // The bet and GUID come from the request DTO, which Slot332MaasRequestDtoConfiguration
            // fills for the "spin" route.
            Request<Slot332MaasSpinModel, Slot332MaasSpinResponse, Slot332SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // Free spins send only the GUID and reuse the spin adapter and model, so both spin
            // kinds reach consumers as Slot332MaasSpinModel.
            Request<Slot332MaasSpinModel, Slot332MaasFreeSpinResponse, Slot332FreeSpinRequestDto>("freeSpin", dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
