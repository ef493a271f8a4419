/*
 * Registers the start, spin and freeSpin routes, mapping each to a service call and a chain that
 * adds common decorators, an adapt step, an event-aggregator message and common exception handlers
 * before BuildAndRegister adds it here. The start route adapts to Slot370MaasStartGameModel. Spin
 * and freeSpin both use the spin adapter and produce Slot370MaasSpinModel, so one client model
 * serves both spin kinds.
 */
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Shared.Maas.Request.Decorators;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Models.Spin;
using TelmeRia.Slot.Slot.Slot370.Api.Models.StartGame;
using TelmeRia.Slot.Slot.Slot370.Api.Services;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot370.Api.ApiConfiguration
{
    public class Slot370MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        /// <summary>
        /// The lambdas read their arguments from request DTOs that
        /// Slot370MaasRequestDtoConfiguration fills for the same route names. The spin route passes
        /// SpinBet and RequestGuid, and the freeSpin route passes only RequestGuid, so the route
        /// strings must match in both classes.
        /// </summary>
        public Slot370MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot370Service slotService)
            : base(builderFactory)
        {
            // START GAME
            Request<Slot370MaasStartGameModel, Slot370MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // SPIN
            Request<Slot370MaasSpinModel, Slot370MaasSpinResponse, Slot370SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // FREE SPIN
            Request<Slot370MaasSpinModel, Slot370MaasFreeSpinResponse, Slot370FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
