/*
 * Result of a collect action, extending SpinGameResponse. Each win flag stands beside its count or
 * id, and nothing keeps freeSpinsCount or bonusGameId in step with freeSpinsWin or bonusWin.
 */
namespace Slots.Common.API.Model.Machine
{
	public class CollectResponse : SpinGameResponse
	{
		public int itemId {
			get;
			set;
		}

		public double collectWin {
			get;
			set;
		}

		public bool freeSpinsWin {
			get;
			set;
		}

		public int freeSpinsCount
		{
			get;
			set;
		}

		public bool bonusWin {
			get;
			set;
		}

		public int bonusGameId
		{
			get;
			set;
		}

		public int machineAverageBetId {
			get;
			set;
		}

		public int gemsCount {
			get;
			set;
		}
	}
}
