/*
 * Registers four routes, "start", "spin", "freeSpin" and "reSpin", with the base route
 * configuration. Each route binds a model and a response type to an `ISlot367Service` call. Each
 * is wrapped in the same chain of common decorators, an adapt step, an event-aggregator message
 * and exception handlers, then passed to `BuildAndRegister`. The route strings must match those in
 * `Slot367MaasRequestDtoConfiguration`, which fills the request DTOs these calls read.
 */
using TelmeRia.Slot.Slot.Slot367.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot367.Model;
using TelmeRia.Slot.Slot.Slot367.Services;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;

namespace TelmeRia.Slot.Slot.Slot367.Api.ApiService
{
    public class Slot367MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot367MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
            ISlot367Service slotService) :
            base(builderFactory)
        {
            // "start" takes no request DTO and is the only route using the start-game adapt step.
            Request<Slot367MaasStartGameModel, Slot367MaasStartGameResponse>("start",
                    slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // "spin" forwards both the bet and the GUID from its DTO to the service.
            Request<Slot367MaasSpinModel, Slot367MaasSpinResponse, Slot367SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // "freeSpin" and "reSpin" reuse the spin model and spin adapt step, but pass only the
            // request GUID.
            Request<Slot367MaasSpinModel, Slot367MaasFreeSpinResponse, Slot367FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            Request<Slot367MaasSpinModel, Slot367MaasReSpinResponse, Slot367ReSpinRequestDto>("reSpin",
                    dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
