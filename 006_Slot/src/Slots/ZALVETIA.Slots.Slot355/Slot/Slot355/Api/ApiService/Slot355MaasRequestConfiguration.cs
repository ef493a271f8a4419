/*
 * Registers four request routes: "start", "spin", "freeSpin" and "powerSpin". Each maps to one
 * ISlot355Service call and goes through the same decorator chain before being built and registered
 * on this configuration. "start" uses the start-game adapt step. The three spin routes use the
 * spin adapt step, share Slot355MaasSpinModel and differ in response type. The spin routes also
 * name a request DTO whose fields feed the service call. DTOs for these same route names are set
 * up in Slot355MaasRequestDtoConfiguration, so the route strings must match between the two files.
 */
using TelmeRia.Shared.Maas.Request.Builder;
using TelmeRia.Shared.Maas.Request.Configuration;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot355.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Services;

namespace TelmeRia.Slot.Slot.Slot355.Api.ApiService
{
    public class Slot355MaasRequestConfiguration : MaasRequestRouteConfiguration
    {
        public Slot355MaasRequestConfiguration(MaasRequestBuilderFactory builderFactory,
                                                ISlot355Service slotService) : base(builderFactory)
        {
            // Takes no DTO, and the service method is passed directly as a method group.
            Request<Slot355MaasStartGameModel, Slot355MaasStartGameResponse>("start", slotService.StartGameAsync)
                .WithCommonDecorators()
                .WithStartGameAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Forwards the DTO's bet and request guid to SpinAsync.
            Request<Slot355MaasSpinModel, Slot355MaasSpinResponse, Slot355SpinRequestDto>("spin", dto =>
                                                                                                  slotService
                                                                                                     .SpinAsync(
                                                                                                          dto.SpinBet,
                                                                                                          dto.RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);

            // Only the request guid is forwarded; a free spin sends no bet.
            Request<Slot355MaasSpinModel, Slot355MaasFreeSpinResponse, Slot355FreeSpinRequestDto>("freeSpin",
                                                                                                  dto =>
                                                                                                      slotService
                                                                                                         .FreeSpinAsync(
                                                                                                              dto
                                                                                                                 .RequestGuid))
                .WithCommonDecorators()
                .WithSpinAdapt()
                .WithEventAggregatorMessage()
                .WithCommonExceptionsHandlers()
                .BuildAndRegister(this);
            
            // Like "spin" it sends bet and guid, but to PowerPlaySpinAsync, with its own response
            // type.
            Request<Slot355MaasSpinModel, Slot355MaasPowerPlaySpinResponse, Slot355PowerPlayRequestDto>("powerSpin", dto =>
                                                                                                                       slotService.PowerPlaySpinAsync(
                                                                                                                            dto.SpinBet,
                                                                                                                            dto.RequestGuid))
               .WithCommonDecorators()
               .WithSpinAdapt()
               .WithEventAggregatorMessage()
               .WithCommonExceptionsHandlers()
               .BuildAndRegister(this);
        }
    }
}
