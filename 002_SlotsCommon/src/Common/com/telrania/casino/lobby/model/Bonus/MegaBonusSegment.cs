/*
 * One mega bonus segment: a value, an integer weight, a multiplier, a segment id and a flag
 * marking special segments.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.services.bonusservice.common.general.dto.MegaBonusSegment")]
	public class MegaBonusSegment
	{
		public long value { get; set; }

		public int weight { get; set; }

		public double multiplier { get; set; }

		public int segmentId { get; set; }

		public bool specialSegment { get; set; }
	}
}
