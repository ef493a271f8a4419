/*
 * Client-side dice state that SuperBonusWheelConfigurationDto fills from a DiceInfoResponse, with
 * its status parsed into a DiceStatus.
 */
namespace Slots.Common.API.Model.Bonus
{
	public class DiceInfoDto
	{
		public int ScoreAccumulation { get; set; }
		public int RollOutcome { get; set; }
		public int Target { get; set; }
		public long ExpirationTs { get; set; }
		public int TimerInSeconds { get; set; }
		public DiceStatus Status { get; set; }
		public long JackpotPrize { get; set; }
	}
}
