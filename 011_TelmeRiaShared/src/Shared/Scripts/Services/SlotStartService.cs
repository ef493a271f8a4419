/*
 * Produces a start-game response converted to the ReelNet StartGameResponse type, in two ways.
 * SlotStartService calls the game service once and converts the result with a provider it creates
 * itself. SlotStartServiceBase leaves the actual send to subclasses and runs it through the
 * request facade's repeat-while-failing call. It then converts the response, hands the raw
 * response to the response wrapper, stores the converted copy on the wrapper and updates the game
 * session's user level and status.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot;
using TelmeRia.Slot.ReelNetAPI.Providers;
using Slots.Common;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Machines;
using Slots.Common.Slot;
using StartGameResponse = Slots.Common.API.Model.Machine.StartGameResponse;

namespace TelmeRia.Shared.Services
{
    public class SlotStartService : ISlotStartService
    {
        private readonly IGameService _gameService;
        /// <summary>
        /// Created here rather than injected, so each SlotStartService owns its own converter.
        /// </summary>
        private readonly StartGameResponseProvider _gameResponseProvider = new ();
        
        public SlotStartService(IGameService gameService, IGameSession gameSession)
        {
            _gameService = gameService;
        }
        
        public async Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> GetStartGameAsync(int slotId, CancellationToken token)
        {
            var response = await _gameService.StartGameAsync(slotId);
            return _gameResponseProvider.ConvertObject(response);
        }
    }
    
    public abstract class SlotStartServiceBase : ISlotStartService
    {
        private readonly ResponseWrapper _responseWrapper;
        private readonly ResponseConverter _responseConverter;
        private readonly ISlotRequestFacade _requestFacade;
        private readonly IGameSession _gameSession;

        /// <summary>
        /// May run several times per GetStartGameAsync, because the facade repeats it while it
        /// fails. An implementation therefore has to tolerate being sent again.
        /// </summary>
        protected abstract Task<StartGameResponse> SendStartGameAsync(int slotId, CancellationToken token);

        public SlotStartServiceBase(
            ResponseWrapper responseWrapper,
            ResponseConverter responseConverter,
            ISlotRequestFacade requestFacade,
            IGameSession gameSession)
        {
            _responseWrapper = responseWrapper;
            _responseConverter = responseConverter;
            _requestFacade = requestFacade;
            _gameSession = gameSession;
        }

        public async Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> GetStartGameAsync(int slotId, CancellationToken token)
        {
            // The lambda starts a new send on each attempt rather than reusing one task.
            var response = await _requestFacade.CallAndRepeatWhileFails(() => SendStartGameAsync(slotId, token), token);
            
            // Both the conversion and ParseResponse read the same raw response. The converted
            // object is then stored as REStartGameResponse, so the wrapper holds both the parsed
            // raw data and the converted form.
            var reStartGameResponse = _responseConverter.Convert<StartGameResponse, TelmeRia.Core.ReelNetAPI.StartGameResponse>(response);
            _responseWrapper.ParseResponse(response);
            _responseWrapper.REStartGameResponse = reStartGameResponse;
            // Level and status come from the raw response, not the converted one.
            _gameSession.UpdateData(response.userLevel, response.userStatus);

            return reStartGameResponse;
        }
    }
}
