/*
 * Inbox scratch card bonus holding an asset key and an ActiveTo time.
 */
using System;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
	public class WinnerScratchCardInboxBonusDto: InboxBonusDto
	{
		public string AssetKey { get; set; }
		public DateTime ActiveTo { get; set; }
	}
}
