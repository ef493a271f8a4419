/*
 * Advertising availability data: a can-show flag, the placement names, a next-available time in
 * milliseconds and a mediation segment id. It also holds additional info whose hourly multiplier
 * is a nullable float, so it may be absent.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Common;

namespace Slots.Common.API.Model.Advertising
{
	public class AdvertisingInfoResponse
	{
		public AdvertisingAdditionalInfo AdditionalInfo { get; set; }
		public bool CanShow { get; set; }
		public IEnumerable<string> Placements { get; set; }
		public long NextAvailableMs { get; set; }
		public long MediationSegmentId { get; set; }
	}
	public class AdvertisingAdditionalInfo
	{
		public float? HourlyMultiplier { get; set; }
	}
}
