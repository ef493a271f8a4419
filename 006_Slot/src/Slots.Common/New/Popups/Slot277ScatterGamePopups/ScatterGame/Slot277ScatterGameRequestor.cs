/*
 * Sends the scatter mini-game choice request and converts the reply into a ScatterResponse. The
 * same instance implements both requestor interfaces, so callers of either interface get this
 * behavior.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines;
using Slots.Common.Network.ApiRequests;
using Slots.Common.Slot;
using Slots.Common.Slot.Model;
using TelmeRia.Slot.ReplaceWithCommonClasses;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame
{
    public class Slot277ScatterGameRequestor : ISlot277ScatterGameRequestor, TelmeRia.Shared.Slot.ScatterGameSelector.Requestor.IScatterGameRequestor
    {
        private readonly IGameService _gameService;
        private readonly ISlotRequestFacade _requestFacade;
        private readonly GameInfo _gameInfo;
        private readonly ResponseConverter _respConverter;

        public Slot277ScatterGameRequestor(
            IGameService gameService, 
            ISlotRequestFacade requestFacade, 
            GameInfo gameInfo,
            ResponseConverter respConverter)
        {
            _gameService = gameService;
            _requestFacade = requestFacade;
            _gameInfo = gameInfo;
            _respConverter = respConverter;
        }

        public async Task<ScatterResponse> DoScatterGameRequestAsync(int selection, CancellationToken token)
        {
            // The bonus call sends the selection with this game's gameSubTypeId, the
            // BonusGameChoose action and no cheat. It is passed as a lambda under the given token,
            // so CallAndRepeatWhileFails can invoke it more than once.
            var response = await _requestFacade.CallAndRepeatWhileFails(
                () => _gameService.BonusAsync<ScatterMiniGameMessage>(selection, _gameInfo.gameSubTypeId, BonusAction.BonusGameChoose, ApiRequest.Cheat.NoCheat),
                token);

            return _respConverter.Convert<ScatterMiniGameMessage, ScatterResponse>(response);
        }
    }
}
