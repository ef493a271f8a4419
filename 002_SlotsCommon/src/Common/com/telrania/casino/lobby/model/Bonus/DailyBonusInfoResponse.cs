/*
 * Daily bonus setup: the list of segments, a maximum amount and a special-multiplier flag.
 */
using System.Collections.Generic;
using FluorineFx.Mapping;
using Slots.Common.Network;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.casino.messages.response.dailybonus.DailyBonusInfoMessage")]
	public class DailyBonusInfoResponse : BaseResponse
	{
		public List<DailyBonusSegment> segments { get; set; }

		public int maxAmount { get; set; }

		public bool specialMultiplier { get; set; }
	}
}
