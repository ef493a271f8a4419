/*
 * One past contest win: instance id, rank, amount, game sub-types and the end timestamp as a long.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Contests.Response
{
	[RpcObject("com.telrania.contests.common.dto.WinningHistoryItemDto")]
	public class WinningHistoryItemDto
	{
		public long contestInstanceId { get; set; }
		public int rank { get; set; }
		public long amount { get; set; }
		public long contestEndTs { get; set; }
		public List<int> gameSubType { get; set; }
	}
}
