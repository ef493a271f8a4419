/*
 * Bonus lobby data: typed per-game entries plus baseItems, which is left as an untyped object.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine
{
	public class BonusLobbyInfo
	{
		public List<BonusGameInfo> bonusGameInfo {
			get;
			set;
		}

		public object baseItems {
			get;
			set;
		}
	}
}
