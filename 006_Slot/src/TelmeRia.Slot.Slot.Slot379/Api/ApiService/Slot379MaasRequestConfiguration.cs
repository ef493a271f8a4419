/*
 * Registers the start, spin and freeSpin routes, each wired to a call on ISlot379Service. The
 * routes get the same decorator chain in the same order: common decorators, an adapt step, an
 * event-aggregator message, then exception handlers. BuildAndRegister(this) adds each finished
 * route to this configuration. The spin and freeSpin routes declare request DTO types whose values
 * Slot379MaasRequestDtoConfiguration fills for the same route names.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Model;
using TelmeRia.Slot.Slot.Slot379.Services;

namespace TelmeRia.Slot.Slot.Slot379.Api.ApiService
{
    public class Slot379MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot379MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot379Service slotService) : base(builderFactory)
        {
            // The start route has no request DTO type, so the service call takes no arguments, and
            // it alone uses the start-game adapt step.
            Request<Slot379MaasStartGameModel, Slot379MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // SpinBet and RequestGuid come from the DTO built for the "spin" route, so that route
            // name must stay the same in both configurations.
            Request<Slot379MaasSpinModel, Slot379MaasSpinResponse, Slot379SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // Free spins reuse the spin model and the spin adapt step but return their own
            // response type; only the request GUID is passed on.
            Request<Slot379MaasSpinModel, Slot379MaasFreeSpinResponse, Slot379FreeSpinRequestDto>("freeSpin", dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
