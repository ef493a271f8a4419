/*
 * Registers three MaaS routes, "start", "spin" and "freeSpin", with the request builder. Each
 * route maps to an ISlot376Service call and pairs a response type with a model type. All three get
 * the common decorators, the event aggregator message and the common exception handlers. "start"
 * adds start-game adaptation, and the two spin routes add spin adaptation.
 */
using TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot376.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot376.Model;
using TelmeRia.Slot.Slot.Slot376.Services;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;

namespace TelmeRia.Slot.Slot.Slot376.Api.ApiService
{
    public class Slot376MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot376MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
            ISlot376Service slotService) : base(builderFactory)
        {
            Request<Slot376MaasStartGameModel, Slot376MaasStartGameResponse>("start",
                    slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Unpacks SpinBet and RequestGuid from the DTO registered under the same "spin" route
            // name in Slot376MaasRequestDtoConfiguration.
            Request<Slot376MaasSpinModel, Slot376MaasSpinResponse, Slot376SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spins reuse Slot376MaasSpinModel as their model type, so both spin routes
            // produce the same model despite different response DTOs.
            Request<Slot376MaasSpinModel, Slot376MaasFreeSpinResponse, Slot376FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
