/*
 * Registers the five server routes of this slot (start, spin, freeSpin, reSpin and miniGame),
 * binding each route name to an ISlot390Service call. Every route chains the same common
 * decorators, event-aggregator message and exception handlers. The routes differ only in the adapt
 * step: start uses the start-game adapt and the rest use the spin adapt.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.StartGame;

namespace TelmeRia.Slot.Slot.Slot390.Api.ApiService
{
    public class Slot390MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot390MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot390Service slotService) : base(builderFactory)
        {
            // start has no request DTO type, so the service method is passed directly instead of
            // through a lambda that reads DTO fields.
            Request<Slot390StartGameModel, Slot390MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // The third type argument is the request DTO, whose fields are filled by the matching
            // "spin" entry in Slot390MaasRequestDtoConfiguration, so route names here and there
            // must match exactly.
            Request<Slot390MaasSpinModel, Slot390MaasSpinResponse, Slot390SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            Request<Slot390MaasSpinModel, Slot390MaasFreeSpinResponse, Slot390FreeSpinRequestDto>("freeSpin", dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            Request<Slot390MaasSpinModel, Slot390MaasReSpinResponse, Slot390ReSpinRequestDto>("reSpin", (dto) => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // choice is forwarded as the string made from the user's current mini-game selection.
            Request<Slot390MaasSpinModel, Slot390MaasMiniGameResponse, Slot390MiniGameRequestDto>("miniGame",
                                                                                               dto => slotService.SelectMiniGameAsync(dto.RequestGuid, dto.choice))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
