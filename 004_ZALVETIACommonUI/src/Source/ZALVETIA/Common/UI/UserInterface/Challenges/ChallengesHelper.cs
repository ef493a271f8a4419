/*
 * Static formatting helpers for challenge rewards, countdown times and progress. GetNumberFormat
 * and GetNumberStringFormat look only at the length of a number's default ToString text. Their
 * results feed both the coin format strategies and TypeExtensions.ToShortenedString, so reward,
 * progress and maximum texts all follow the same length rules.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Slots.Common.CoinsFormating;
using Slots.Common.Utils;
using TypeExtensions = Slots.Common.Utils.TypeExtensions;

namespace ZALVETIA.Common.UserInterface.Challenges
{
	public class ChallengesHelper
	{
		private const int LpNumbersAmount = 3;
        public const int ChangeTimeStyleHoursCount = 48;

		/// <summary>
		/// These markers go before or after a formatted number: GetTextWithOrder places the coin
		/// and legacy markers, and GetEventScoreReward places the ball marker.
		/// </summary>
		public const string CoinSymbol = "@";
		public const string LegacySymbol = "*";
		public const string BallSymbol = "$";

		/// <summary>
		/// Each part that is greater than zero becomes one entry, and the entries are joined with
		/// "+". For example, with coins and legacy points both positive the result is
		/// "@&lt;coins&gt;+*&lt;legacy&gt;". With symbolFirst false the markers move behind the
		/// numbers. Treat points get no marker and ignore symbolFirst. If every part is zero or
		/// negative, the result is an empty string.
		/// </summary>
		public static string GetRewardText(IChallengesCoinsFormatStrategyFactory coinsFormatStrategyFactory, double coins = 0, double legacyPoint = 0,
			bool symbolFirst = true, int treatPoints = 0)
		{
			// Both strategies are created before the checks below, even for a value that is then
			// skipped as zero.
			var legacyFormatStrategy=coinsFormatStrategyFactory.CreateCoinsFormatStrategy(GetNumberFormat(legacyPoint));
			var coinsFormatStrategy = coinsFormatStrategyFactory.CreateCoinsFormatStrategy(GetNumberFormat(coins));
			
			var rewardTexts = new List<string>();
			if (coins > 0)
				rewardTexts.Add(GetTextWithOrder(CoinSymbol, coinsFormatStrategy.FormatCoins(coins, 4), symbolFirst));

			if (legacyPoint > 0)
				rewardTexts.Add(GetTextWithOrder(LegacySymbol, legacyFormatStrategy.FormatCoins(legacyPoint, 3), symbolFirst));

			if (treatPoints > 0)
				rewardTexts.Add(coinsFormatStrategyFactory.CreateCoinsFormatStrategy(GetNumberFormat(treatPoints)).FormatCoins(treatPoints, 4));

			return string.Join("+", rewardTexts);
		}
        
		public static string GetShortenedReward(IChallengesCoinsFormatStrategyFactory coinsFormatStrategyFactory, double reward)
		{
			return coinsFormatStrategyFactory.CreateCoinsFormatStrategy(GetNumberFormat(reward)).FormatCoins(reward, 4);
		}
        
		/// <summary>
		/// For example, 25 gives "+ $25". Zero or a negative value gives an empty string.
		/// </summary>
		public static string GetEventScoreReward(long reward)
		{
			if (reward > 0)
			{
				return $"+ {BallSymbol}{reward}";
			}

			return string.Empty;
		}

		private static string GetTextWithOrder(string symbol, string number, bool symbolFirst)
		{
			if (!symbolFirst) return number + symbol;
			return symbol + number;
		}

		/// <summary>
		/// Returns exactly four entries: days, hours, minutes and seconds, each from a custom
		/// TimeSpan format. For example, 1 day 2:03:04 gives "01 $", "02", "03" and "04". Here "hh"
		/// is the 0-23 hour component, not total hours. When hideZeroDays is set and there are no
		/// days, the first entry is an empty string, so the indexes of the other entries stay the
		/// same.
		/// </summary>
		public static IList<string> GetTimeTexts(TimeSpan time, bool hideZeroDays = false)
		{
			List<string> timeTexts = new List<string>();
			string seperator = " ";
			string daySym = "";
			if (time.Days == 1)
				daySym = "$";
			else if (time.Days > 1)
				daySym = "'";
			if (hideZeroDays && time.Days < 1)
				timeTexts.Add("");
			else
				timeTexts.Add($"{time:dd}" + seperator + daySym);
			timeTexts.Add($"{time:hh}");
			timeTexts.Add($"{time:mm}");
			timeTexts.Add($"{time:ss}");
			return timeTexts;
		}

		public static string GetTimeText(TimeSpan time, string daysSeperator = ":")
		{
			// The threshold is 48 total hours. For example, 47:59:00 takes the total-hours form,
			// while 48:00:00 switches to the day-based form with daysSeperator.
			return time.TotalHours >= 48 
				? TypeExtensions.ToDayTimeHoursString(time, daysSeperator)
				: Monosyne.Ext.NumberFormatExtensions.ToTimeWithTotalHoursString(time);
		}

		public static string GetProgressText(double progress, double maxValue)
		{
			// Progress that IsDoubleEquals treats as zero is printed with its plain ToString.
			// Other progress is shortened with Floor rounding, so the shortened text never shows
			// more than the real progress. The maximum value is shortened with Round instead.
			return $"{(progress.IsDoubleEquals(0) ? progress.ToString() : TypeExtensions.ToShortenedString(progress, 4, GetNumberFormat(progress), GetNumberStringFormat(progress), TypeExtensions.RoundingMode.Floor))}/{GetMaxValueText(maxValue)}";
		}

		public static string GetMaxValueText(double maxValue)
		{
			return TypeExtensions.ToShortenedString(
				maxValue,
				4,
				GetNumberFormat(maxValue),
				GetNumberStringFormat(maxValue),
				TypeExtensions.RoundingMode.Round
				);
		}

		public static int GetNumberFormat(double number)
		{
			// The length is taken from culture-dependent default text, so a minus sign and decimal
			// digits count too. For example, 1500 gives "1500", length 4, which returns 0. The
			// value 1500000 has length 7 and returns 2. The values 25 and 12345 fall to the
			// default and return 1.
			var numberLength = number.ToString().Length;
			switch (numberLength)
			{
				case 3:
				case 4:
				case 6:
				case 9:
					return 0;
				case 7:
				case 10:
					return 2;
				default:
					return 1;
			}
		}

        public static string GetNumberStringFormat(double number)
        {
            var numberLength = number.ToString().Length;
            // These are the same lengths that make GetNumberFormat return 2. For example, 1500000
            // gets "#.00", which always shows two decimals, while other lengths get "#.##", which
            // drops trailing zeros.
            if (numberLength == 7 || numberLength == 10)
                return "#.00";
            return "#.##";
        }
	}
}
