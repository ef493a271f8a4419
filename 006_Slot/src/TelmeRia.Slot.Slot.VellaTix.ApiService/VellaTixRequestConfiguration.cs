/*
 * Registers the game's server-side request routes by name, each bound to one slot-service call.
 * Every route goes through the same builder chain: common decorators, an adapt step, an
 * event-aggregator message and common exception handlers. BuildAndRegister(this) then adds the
 * route to this configuration. The "start" route uses the start-game adapt step and all other
 * routes use the spin adapt step. Routes built with three type arguments receive a
 * ZentebexSpinRequestDto and pass on only the fields their service method needs.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Services;

namespace TelmeRia.Slot.Slot.VellaTix.ApiService
{
	public class VellaTixRequestConfiguration : MaasRequestRouteConfiguration
	{
		public VellaTixRequestConfiguration(MaasRequestBuilderFactory builderFactory, IZentebexSlotService slotService)
			: base(builderFactory)
		{
			// Uses the two-type overload and passes the service method directly, so this route has
			// no request DTO to unpack.
			Request<ZentebexStartGameModel, VellaTixStartGameResponse>("start", slotService.StartGameAsync)
				.WithCommonDecorators()
				.WithStartGameAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			Request<VellaTixSpinModel, VellaTixSpinResponse, ZentebexSpinRequestDto>("spin",
				dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			// The four free-spin routes differ only in name and service method. Each passes on
			// only RequestGuid and reuses the spin adapt step, but returns the larger free-spin
			// response.
			Request<VellaTixSpinModel, VellaTixFreeSpinResponse, ZentebexSpinRequestDto>("freeSpinSpins",
				dto => slotService.FreeSpinSpinsAsync(dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			Request<VellaTixSpinModel, VellaTixFreeSpinResponse, ZentebexSpinRequestDto>("freeSpinWins",
				dto => slotService.FreeSpinWinsAsync(dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			Request<VellaTixSpinModel, VellaTixFreeSpinResponse, ZentebexSpinRequestDto>("freeSpinPrize",
				dto => slotService.FreeSpinPrizeAsync(dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			Request<VellaTixSpinModel, VellaTixFreeSpinResponse, ZentebexSpinRequestDto>("freeSpinWilds",
				dto => slotService.FreeSpinWildAsync(dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);
		}
	}
}
