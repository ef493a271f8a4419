/*
 * Builds the DOS game requests for start, bet, collect and recovery, each returned as the base
 * ApiRequest type. Only the bet carries data: the card colour type and the cheat mode as text.
 */
using Slots.Common.Helpers;
using Slots.Common.Lobby.Model.DOS;

namespace Slots.Common.Network.ApiRequests
{
	public partial class RequestFactory
	{
		public ApiRequest StartDOS()
		{
			return new DOSStartRequest();
		}

		public ApiRequest BetDOS(string cardType, ApiRequest.Cheat cheat)
		{
			return new DOSBetRequest
			{
				colorType = cardType,
				cheat = cheat.String()
			};
		}

        public ApiRequest CollectDOS()
        {
            return new DOSCollectRequest();
        }

        public ApiRequest CheckDOSRecovery()
        {
            return new DOSRecoveryRequest();
        }
	}
}
