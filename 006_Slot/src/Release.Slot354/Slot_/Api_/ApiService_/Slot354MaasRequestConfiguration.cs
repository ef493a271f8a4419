/*
 * Registers four request routes (start, spin, freeSpin and reSpin), binding each route name to a
 * call on the slot service. Each route is wrapped in the same chain of common decorators, event
 * aggregator message and common exception handlers, and is then registered on this configuration.
 * Start uses the start-game adapter and passes the service method directly, while the three
 * spin-type routes use the spin adapter and take a request DTO whose fields are forwarded to the
 * service.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot354.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;
using TelmeRia.Slot.Slot.Slot354.Model.StartGame;
using TelmeRia.Slot.Slot.Slot354.Services;

namespace TelmeRia.Slot.Slot.Slot354.Api.ApiService
{
    public class Slot354MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot354MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot354Service slotService)
            : base(builderFactory)
        {
            Request<Slot354MaasStartGameModel, Slot354MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // The third type argument is the request DTO; its SpinBet and RequestGuid are filled
            // by the "spin" entry in the DTO configuration, so the route names in both classes
            // must match.
            Request<Slot354MaasSpinModel, Slot354MaasSpinResponse, Slot354SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spins and re-spins forward only the request GUID and pass no bet, but share the
            // spin model type with the regular spin route.
            Request<Slot354MaasSpinModel, Slot354MaasFreeSpinResponse, Slot354FreeSpinRequestDto>("freeSpin", dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            Request<Slot354MaasSpinModel, Slot354MaasReSpinResponse, Slot354ReSpinRequestDto>("reSpin", dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
