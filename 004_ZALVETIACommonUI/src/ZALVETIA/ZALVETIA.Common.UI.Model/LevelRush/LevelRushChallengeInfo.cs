/*
 * Level Rush challenge: start and finish levels, and the moment the challenge ends.
 */
using System;
using Slots.Common.API.Model.LevelRush;

namespace ZALVETIA.Common.UI.Model.LevelRush
{
	public class LevelRushChallengeInfo
	{
		public int FinishLevel { get; }

		public int StartLevel { get; }

		public DateTime TimeLeft { get; }

		public LevelRushChallengeInfo(LevelRushChallengeInfoResponse response)
		{
			FinishLevel = response.FinishLevel;
			StartLevel = response.StartLevel;

			// TimeLeft holds an absolute UTC end time, not a duration. With TimeLeftSec 90 it is
			// now plus 90 seconds, and 0 or less gives DateTime.MinValue.
			TimeLeft = response.TimeLeftSec > 0 
				? DateTime.UtcNow + TimeSpan.FromSeconds(response.TimeLeftSec)
				: DateTime.MinValue;
		}
	}
}
