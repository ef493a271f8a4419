/*
 * Registers four request routes, "start", "spin", "freeSpin" and "reSpin". Each route binds a
 * model type, a response type and a call on the slot service. Every route goes through the same
 * chain: common decorators, an adapt step, an event-aggregator message and the common exception
 * handlers, and then it is registered on this configuration. The start route uses the start-game
 * adapt step, and the three spin-type routes share the spin adapt step and the spin model.
 */
using TelmeRia.Slot.Slot.Slot366.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using TelmeRia.Slot.Slot.Slot366.Services;
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;

namespace TelmeRia.Slot.Slot.Slot366.Api.ApiService
{
    public class Slot366MaasRequestConfiguration: MaasRequestRouteConfiguration
    {
        public Slot366MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
            ISlot366Service slotService): 
        base(builderFactory)
        {
            // The start route has no request DTO type and passes StartGameAsync directly as its
            // call.
            Request<Slot366MaasStartGameModel, Slot366MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // SpinBet and RequestGuid are read from the DTO, which the DTO configuration fills for
            // the "spin" route.
            Request<Slot366MaasSpinModel, Slot366MaasSpinResponse, Slot366SpinRequestDto>("spin",
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // The free-spin call sends only the request GUID. Its response still adapts into the
            // same spin model as a regular spin.
            Request<Slot366MaasSpinModel, Slot366MaasFreeSpinResponse, Slot366FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // The respin call also sends only the request GUID. The route name must match the one
            // used in the DTO configuration so that the GUID gets set.
            Request<Slot366MaasSpinModel, Slot366MaasReSpinResponse, Slot366ReSpinRequestDto>("reSpin",
                dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
