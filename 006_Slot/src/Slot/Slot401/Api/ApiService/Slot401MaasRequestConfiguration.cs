/*
 * Registers four request routes, "start", "spin", "freeSpin" and "reSpin", each tying a route name
 * to a slot service call. Each route then goes through the same chain of common decorators,
 * adaptation, event-aggregator message and exception handlers, and BuildAndRegister(this) adds it
 * to this configuration. The start route passes StartGameAsync directly and takes no request DTO.
 * The other three take a DTO and forward its fields to the service. All three spin-type routes
 * share the spin model and WithSpinAdapt.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot401.Model;
using TelmeRia.Slot.Slot.Slot401.Services;

namespace TelmeRia.Slot.Slot.Slot401.Api.ApiService
{
	public class Slot401MaasRequestConfiguration : MaasRequestRouteConfiguration
	{
		public Slot401MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
			// services
			ISlot401Service slotService
			) : base(builderFactory)
		{
			Request<Slot401MaasStartGameModel, Slot401MaasStartGameResponse>("start",
					slotService.StartGameAsync)
				.WithCommonDecorators()
				.WithStartGameAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);


		
			// Only the spin route forwards a bet, read from the DTO's SpinBet.
			// Slot401MaasRequestDtoConfiguration sets up the DTO for this same route name, filling
			// SpinBet and RequestGuid.
			Request<Slot401MaasSpinModel, Slot401MaasSpinResponse, Slot401SpinRequestDto>(
					"spin",
					dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			// freeSpin and reSpin differ from spin only in their response type and service method,
			// and forward nothing but RequestGuid.
			Request<Slot401MaasSpinModel, Slot401MaasFreeSpinResponse, Slot401FreeSpinRequestDto>(
					"freeSpin",
					dto => slotService.FreeSpinAsync(dto.RequestGuid))
				.WithCommonDecorators()
				.WithSpinAdapt()
				.WithEventAggregatorMessage()
				.WithCommonExceptionsHandlers()
				.BuildAndRegister(this);

			Request<Slot401MaasSpinModel, Slot401MaasReSpinResponse, Slot401ReSpinRequestDto>(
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
