/*
 * Contest settings from the server: the available client type numbers, a flag named availableInSa
 * and the level from which contests are available.
 */
using FluorineFx.Mapping;

using Slots.Common.Network;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestsSettingsResponse")]
	public class ContestsSettingsResponse : BaseResponse
	{
		public int[] availableClientTypes { get; set; }

		public bool availableInSa { get; set; }

		public int contestsAvailableFromLevel { get; set; }
	}
}
