/*
 * Builds the bonus action request of a slot game. The choice, line count, bet, game identifiers
 * and action name are copied as given, and the cheat mode is sent as text.
 */
using Slots.Common.Helpers;
using Slots.Common.Plugin.Model;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		public ApiRequest BonusAction(int choose, int linesCount, int betId, int betValue,
                int gameTypeId, int gameSubTypeId, string action, ApiRequest.Cheat cheat)
        {
            return new BonusActionRequest
			{
                choose = choose,
				linesCount = linesCount,
				betId = betId,
				betValue = betValue,
				gameTypeId = gameTypeId,
                gameSubTypeId = gameSubTypeId,
                action = action,
                cheat = cheat.String()
			};
		}
	}
}
