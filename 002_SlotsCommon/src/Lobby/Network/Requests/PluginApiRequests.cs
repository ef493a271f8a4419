/*
 * Builds the slot spin request and a plain game request. The spin fixes the action to "SPIN" and
 * adds bet multiplier fields only when a multiplier is given.
 */
using Slots.Common.Helpers;
using System;
using Slots.Common.Plugin.Model;

namespace Slots.Common.Network.ApiRequests
{
    public partial class RequestFactory
    {
        public SpinRequest Spin(int linesCount, int betId, int betValue, int gameTypeId, int gameSubTypeId, MultiplierData multiplier, ApiRequest.Cheat cheat)
        {
            // Only CheatConfigFromDevice sends the cheat value stored in the game session; every
            // other mode sends null.
            var cht = cheat == ApiRequest.Cheat.CheatConfigFromDevice ? _gameSession.CheatValue : null;
            var request = new SpinRequest
            {
                linesCount = linesCount,
                betId = betId,
                betValue = betValue,
                gameTypeId = gameTypeId,
                gameSubTypeId = gameSubTypeId,
                action = "SPIN",
                cheat = cheat.String(),
                cheatValue = cht
            };
            // Without a multiplier, the multiplier fields keep their defaults.
            if (multiplier != null)
            {
                request.betMultiplierId = multiplier.betMultiplierId;
                request.betMultiplierValue = multiplier.betMultiplierValue;
            }
            return request;
        }

    	public ApiRequest GameRequest(int gameId, int gameSubTypeId)
        {
            return new ClientGameRequest
            {
                gameTypeId = gameId,
                gameSubTypeId = gameSubTypeId
            };
        }
    }
}
