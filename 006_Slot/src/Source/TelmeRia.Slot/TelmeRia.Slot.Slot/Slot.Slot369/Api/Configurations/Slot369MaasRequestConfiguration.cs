/*
 * Registers the start, spin, freeSpin and reSpin routes of this slot with the shared request route
 * configuration. Each route binds a call on ISlot369Service to a model type and a service response
 * type. Each one is then wrapped, in this order, in the common decorators, an adapt step, an event
 * aggregator message and the common exception handlers. Finally it is built and registered into
 * this configuration.
 */
#nullable disable
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot369.Api.Model;
using TelmeRia.Slot.Slot.Slot369.Services;

namespace TelmeRia.Slot.Slot.Slot369.Api.Configurations
{
    public class Slot369MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot369MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot369Service slotService) :
            base(builderFactory)
        {
            // Start takes no request DTO, so the service method group is passed directly instead
            // of a lambda.
            Request<Slot369MaasStartGameModel, Slot369MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Spin is the only route that forwards a bet; SpinBet and RequestGuid from the DTO go
            // to SpinAsync.
            Request<Slot369MaasSpinModel, Slot369MaasSpinResponse, Slot369SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spin and re-spin pass only the request GUID and produce the same
            // Slot369MaasSpinModel as spin, so they reuse the spin adapt step.
            Request<Slot369MaasSpinModel, Slot369MaasFreeSpinResponse, Slot369FreeSpinRequestDto>(
                    "freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            Request<Slot369MaasSpinModel, Slot369MaasReSpinResponse, Slot369ReSpinRequestDto>(
                    "reSpin",
                    dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
#nullable restore
