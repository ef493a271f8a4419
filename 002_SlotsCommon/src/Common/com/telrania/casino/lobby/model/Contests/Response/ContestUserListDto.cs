/*
 * Pairs a contest list entry with the user's rank and prize in it.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.clientapi.services.contests.dto.ContestUserListDto")]
	public class ContestUserListDto
	{
		public ContestListEntityDto contestListEntity { get; set; }

		public int rank { get; set; }

		public long prize { get; set; }
	}
}
