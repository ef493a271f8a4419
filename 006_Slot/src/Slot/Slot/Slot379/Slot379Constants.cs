/*
 * Maps the prize type names ("MINOR" to "COINS") to the result state names "result_0" to
 * "result_4".
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot379
{
	public class Slot379Constants
	{
		public static string MinorPrizeState = "result_0";

		public static string MajorPrizeState = "result_1";

		public static string MaxiPrizeState = "result_2";

		public static string MegaPrizeState = "result_3";

		public static string CoinPrizeState = "result_4";

		public static string MinorPrizeType = "MINOR";

		public static string MajorPrizeType = "MAJOR";

		public static string MaxiPrizeType = "MAXI";

		public static string MegaPrizeType = "MEGA";

		public static string CoinPrizeType = "COINS";

		/// <summary>
		/// Built once, when the class is first used, from the field values at that time;
		/// reassigning a static field later does not change its entry here. The indexer throws
		/// KeyNotFoundException for a prize type that is not listed.
		/// </summary>
		public static Dictionary<string, string> PrizeMapper = new Dictionary<string, string>
		{
			{
				MinorPrizeType,
				MinorPrizeState
			},
			{
				MajorPrizeType,
				MajorPrizeState
			},
			{
				MaxiPrizeType,
				MaxiPrizeState
			},
			{
				MegaPrizeType,
				MegaPrizeState
			},
			{
				CoinPrizeType,
				CoinPrizeState
			}
		};
	}
}
