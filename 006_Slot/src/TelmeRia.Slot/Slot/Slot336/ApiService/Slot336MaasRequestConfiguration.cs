/*
 * Registers the four server routes used by this slot (start, spin, freeSpin and reSpin), each
 * binding a response model type to a call on ISlot336Service. Each chain adds the common
 * decorators, an adapter step, an event aggregator message and the common exception handlers, then
 * registers itself on this configuration.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Model.StartGame;
using TelmeRia.Slot.Slot.Slot336.Services;

namespace TelmeRia.Slot.Slot.Slot336.ApiService
{
    public class Slot336MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot336MaasRequestConfiguration(
            MaasRequestBuilderFactory builderFactory, 
            ISlot336Service slotService) 
            : base(builderFactory)
        {
            // The start route has no request DTO, so the service method group is passed directly
            // and adapted with the start-game adapter.
            Request<Slot336MaasStartGameModel, Slot336MaasStartGameResponse>("start", slotService.StartGameAsync).WithCommonDecorators()
                .WithStartGameAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers().BuildAndRegister(this);

            // These route names match the names used by DtoForRoute, which fills SpinBet, the GUID
            // and the timestamp.
            Request<Slot336MaasSpinModel, Slot336MaasSpinResponse, Slot336SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid, dto.RequestTime)).WithCommonDecorators()
                .WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers().BuildAndRegister(this);

            // Free spins and re-spins send only a GUID and a timestamp, yet they share the spin
            // model and the spin adapter with the regular spin route.
            Request<Slot336MaasSpinModel, Slot336MaasFreeSpinResponse, Slot336FreeSpinRequestDto>("freeSpin",
                    dto => slotService.FreeSpinAsync(dto.RequestGuid, dto.RequestTime)).WithCommonDecorators()
                .WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers().BuildAndRegister(this);

            Request<Slot336MaasSpinModel, Slot336MaasReSpinResponse, Slot336ReSpinRequestDto>("reSpin",
                    dto => slotService.ReSpinAsync(dto.RequestGuid, dto.RequestTime)).WithCommonDecorators()
                .WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
