/*
 * Bonus record exchanged with the bonus service: an id, a type string, details, a value and an
 * active window from bonusActiveFromTs to bonusActiveToTs.
 */
using System;
using FluorineFx.Mapping;
using Slots.Common.API.Model.Bonus;

namespace Slots.Common.Lobby.Model.Bonus
{
	[RpcObject("com.telrania.clientapi.services.bonusmodule.dto.BonusDto")]
	public class Bonus
	{
		/// <summary>
		/// Known strings for bonusType; nothing in the class checks bonusType against them, so
		/// callers compare as needed.
		/// </summary>
		public const string SPECIAL_BONUS_TYPE = "SPECIAL_BONUS";

		public const string MEGA_BONUS_TYPE = "MEGA_BONUS";

		public const string RESPIN_MEGABONUS_TYPE = "RESPIN_MEGABONUS";

		public const string COMPENSATION_BONUS_TYPE = "COMPENSATION";

		public const string MYSTERY_GIFT_TYPE = "MYSTERY_GIFT";

		public const string CONNECT_BONUS_TYPE = "CONNECT_TO_FB_BONUS";

		public const string DAILY_STORE_BONUS = "DAILY_STORE_BONUS";

		public int bonusId { get; set; }

		public string bonusType { get; set; }

		public BonusInfo bonusInfo { get; set; }

		public long bonusValue { get; set; }

		public DateTime bonusActiveFromTs { get; set; }

		public DateTime bonusActiveToTs { get; set; }
	}
}
