/*
 * Holds the default layout, icon ids, timings and jackpot groupings used by the
 * jackpot-progression classes.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.JackpotProgression
{
	public class Slot286JackpotProgressionConfig
	{
		public string JackpotProgressionItemsHolder { get; set; } = "letters";
		public string JackpotProgressionItem { get; set; } = "letter_{0}";
		/// <summary>
		/// Equals the first progression icon id, so icon id minus 23 is the letter index: icon 23
		/// gives letter 0 and icon 41 gives letter 18.
		/// </summary>
		public int JackpotProgressionShift { get; set; } = 23;
		public int GoldIcon { get; set; } = 18;
		public int EmptyFrameIcon { get; set; } = 46;
		public virtual float ScaleIcon { get; set; } = 0.6f;
		public float JackpotProgressionScale { get; set; } = 0.4f;
		public int JackpotProgressionFlyDelay { get; set; } = 400;
		public int JackpotSetJackpotDelay { get; set; } = 800;
		public int JackpotTransformationDelay { get; set; } = 1000;
		/// <summary>
		/// Number of letters per jackpot key. The counts sum to 19, which matches the 19 icon ids
		/// listed below.
		/// </summary>
		public IDictionary<int, int> JackpotProgressions { get; set; } = new Dictionary<int, int>
		{
			{0, 4},
			{1, 5},
			{2, 5},
			{3, 5}
		};

		public IDictionary<int, IList<int>> FreeSpinsJackpots { get; set; } = new Dictionary<int, IList<int>>
		{
			{
				0, new List<int>
				{
					23, 24, 25, 26
				}
			},
			{
				1, new List<int>
				{
					27, 28, 29, 30, 31
				}
			},
			{
				2, new List<int>
				{
					32, 33, 34, 35, 36
				}
			},
			{
				3, new List<int>
				{
					37, 38, 39, 40, 41
				}
			}
		};

		/// <summary>
		/// Slot modes in which the icon flight may run; any other mode cancels it.
		/// </summary>
		public IList<int> EnginesMapping { get; set; } = new List<int>
		{
			3,
			5,
			6,
			7
		};
	}
}
