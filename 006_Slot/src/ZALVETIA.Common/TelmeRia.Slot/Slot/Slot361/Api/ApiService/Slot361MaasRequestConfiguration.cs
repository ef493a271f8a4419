/*
 * Wires the three Slot361 routes (start game, spin and free spin) into the route configuration as
 * the constructor runs. Each route pairs a model type and a response type with a call on the slot
 * service, then applies decorators, an adapter, event aggregator messaging and exception handlers,
 * in that order, before registering on this instance. Spin and free spin share the spin adapter,
 * while start game uses its own.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot361.Model;
using TelmeRia.Slot.Slot.Slot361.Services;

namespace TelmeRia.Slot.Slot.Slot361.Api.ApiService
{
    public class Slot361MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot361MaasRequestConfiguration(
            MaasRequestBuilderFactory builderFactory,
            ISlot361Service slotService) : base(builderFactory)
        {
            // Start game takes no request DTO and passes the service method directly.
            Request<Slot361MaasStartGameModel, Slot361MaasStartGameResponse>(Slot361MaasRouteConstants.START,
                    slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Spin reads the bet and the request GUID from the DTO and passes them to the service.
            Request<Slot361MaasSpinModel, Slot361MaasSpinResponse, Slot361SpinRequestDto>(Slot361MaasRouteConstants.SPIN,
                    dto => slotService.SpinAsync(dto.SpinBet, dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Free spin reuses the spin model type and the spin adapter, but gets a free-spin
            // response and forwards only the request GUID.
            Request<Slot361MaasSpinModel, Slot361MaasFreeSpinResponse, Slot361FreeSpinRequestDto>(Slot361MaasRouteConstants.FREE_SPIN,
                    dto => slotService.FreeSpinAsync(dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
        }
    }
}
