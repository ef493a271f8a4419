/*
 * One daily bonus segment with an id, a weight, a text value and a win amount.
 */
using FluorineFx.Mapping;

namespace Slots.Common.Lobby.Model.Bonus
{
    [RpcObject("com.telrania.casino.core.dailybonus.DailyBonusSegment")]
	public class DailyBonusSegment
	{
		public int id { get; set; }

		public double weight { get; set; }

        public string value { get; set; }

		public int winAmount { get; set; }

		/// <summary>
		/// Prints only id and win amount, for example "Id: 3, WinAmount: 500".
		/// </summary>
		public override string ToString()
		{
			return string.Format("Id: {0}, WinAmount: {1}", id, winAmount);
		}
	}
}
