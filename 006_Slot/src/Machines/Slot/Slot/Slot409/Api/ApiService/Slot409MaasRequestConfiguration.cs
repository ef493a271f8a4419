/*
 * Registers the machine's four routes (start, spin, freeSpin, reSpin) with the request pipeline,
 * and each route forwards to one ISlot409Service call. Every route gets the same decorator chain
 * in the same order: common decorators, an adapter, an event aggregator message, then common
 * exception handlers. BuildAndRegister then adds the route to this configuration. Only start uses
 * the start-game adapter; the three spin-like routes share the spin adapter.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Services;

namespace TelmeRia.Slot.Slot.Slot409.Api.ApiService {
    public class Slot409MaasRequestConfiguration : MaasRequestRouteConfiguration {
        public Slot409MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory, ISlot409Service slotService) : base(builderFactory) {
            Request<Slot409MaasStartGameModel, Slot409MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators().WithStartGameAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            // Route names here must match those in Slot409MaasRequestDtoConfiguration, which fills
            // the DTO fields (bet and GUID) that these lambdas unpack.
            Request<Slot409MaasSpinModel, Slot409MaasSpinResponse, Slot409SpinRequestDto>("spin", dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators().WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            Request<Slot409MaasSpinModel, Slot409MaasFreeSpinResponse, Slot409FreeSpinRequestDto>("freeSpin", dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators().WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            Request<Slot409MaasSpinModel, Slot409MaasReSpinResponse, Slot409ReSpinRequestDto>("reSpin", dto => slotService.ReSpinAsync(dto.RequestGuid))
                .WithCommonDecorators().WithSpinAdapt().WithEventAggregatorMessage().WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
