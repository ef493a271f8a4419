/*
 * Registers the four request routes of this slot. Each route binds a name to a call on the
 * injected slot service. Each call is wrapped in the same chain: common decorators, an adapt step,
 * event aggregator messaging and common exception handlers. The chain is then built and registered
 * on this configuration.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot349.Model;
using TelmeRia.Slot.Slot.Slot349.Model.Spin;
using TelmeRia.Slot.Slot.Slot349.Services;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot349.Api.ApiService
{
    public class Slot349MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot349MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
            ISlot349Service slotService) : base(builderFactory)
        {
            // The start route has no request DTO type, so the service method is passed as a method
            // group. Only this route uses the start-game adapt step.
            Request<Slot349MaasStartGameModel, Slot349MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Bet and GUID come from the DTO, which Slot349MaasRequestDtoConfiguration fills for
            // the route named "spin". The route name strings must match exactly in both classes.
            Request<Slot349MaasSpinModel, Slot349MaasSpinResponse, Slot349SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spin and respin reuse the spin model and the spin adapt step, but return their
            // own response types and pass only the request GUID.
            Request<Slot349MaasSpinModel, Slot349MaasFreeSpinResponse, Slot349FreeSpinRequestDto>("freeSpin",
                dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            Request<Slot349MaasSpinModel, Slot349MaasReSpinResponse, Slot349ReSpinRequestDto>("reSpin",
                    dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
