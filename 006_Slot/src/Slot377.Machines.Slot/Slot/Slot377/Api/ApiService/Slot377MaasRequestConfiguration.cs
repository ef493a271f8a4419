/*
 * Registers this slot's four server routes. Each route name is bound to a call on ISlot377Service
 * and wrapped in the same decorator, event-aggregator message and exception-handler chain.
 * BuildAndRegister then adds the route to this configuration. All registration happens in the
 * constructor, so the routes exist as soon as the object is built.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot377.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot377.Model;
using TelmeRia.Slot.Slot.Slot377.Services;

namespace TelmeRia.Slot.Slot.Slot377.Api.ApiService
{
    public class Slot377MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot377MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
            ISlot377Service slotService) : base(builderFactory)
        {
            // start takes no request DTO and is the only route using WithStartGameAdapt; the other
            // three use WithSpinAdapt.
            Request<Slot377MaasStartGameModel, Slot377MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // The typed DTO is read from the request, and only its SpinBet and RequestGuid are
            // forwarded to the service.
            Request<Slot377MaasSpinModel, Slot377MaasSpinResponse, Slot377SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            Request<Slot377MaasSpinModel, Slot377MaasFreeSpinResponse, Slot377FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // playBonusGame forwards the pick string unchanged. Its response type differs from
            // spin, while the model type stays Slot377MaasSpinModel.
            Request<Slot377MaasSpinModel, Slot377MaasPickBonusResponse, Slot377PickBonusRequestDto>("playBonusGame",
                    dto => slotService.PickBonusGameAsync(dto.RequestGuid, dto.pick))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
