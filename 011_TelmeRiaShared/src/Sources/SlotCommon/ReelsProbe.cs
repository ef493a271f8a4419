/*
 * Helpers for reel grids stored as nested int lists: two transposes between row-major [line][reel]
 * and column-major [reel][line] layouts, and a test for whether two int sequences share a value.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.SlotCommon
{
	internal static class ReelsProbe
	{
		/// <summary>
		/// Trasform line reels to reel lines reelLine[lineIndex(RowIndex)][reelIndex] = reelLine[reelIndex][lineIndex(RowIndex)]
		/// </summary>
		public static List<List<int>> ToReelLine(this List<List<int>> lineReel, int reelCount)
		{
			// Null or empty input gives null, not an empty list.
			if (lineReel == null || lineReel.Count == 0)
			{
				return null;
			}

			var result = new List<List<int>>(reelCount);
			
			// The reel count comes from the caller, so every row needs at least reelCount entries.
			// For example, [[1,2,3],[4,5,6]] with reelCount 3 gives [[1,4],[2,5],[3,6]].
			for (var reelIndex = 0; reelIndex < reelCount; ++reelIndex)
			{
				var reelLinesCount = lineReel.Count;
				var result1 = new List<int>(reelLinesCount);
				result.Add(result1);
				for (var lineReelIndex = 0; lineReelIndex < reelLinesCount; ++lineReelIndex)
				{
					result1.Add(lineReel[lineReelIndex][reelIndex]);
				}
			}
			
			return result;
        }

		/// <summary>
		/// Trasform reels lines to line reels reelLine[reelIndex][lineIndex(RowIndex)] = reelLine[lineIndex(RowIndex)][reelIndex]
		/// </summary>
		public static List<List<int>> ToLineReel(this List<List<int>> reelLine)
		{
			if (reelLine == null || reelLine.Count == 0)
			{
				return null;
			}
			var result = new List<List<int>>();
			// The output row count is the length of the first inner list, so every other inner
			// list must be at least that long. For example, [[1,4],[2,5],[3,6]] gives
			// [[1,2,3],[4,5,6]].
			var reelCount = reelLine[0].Count;
			for (var lineReelIndex = 0; lineReelIndex < reelCount; ++lineReelIndex)
			{
				var result1 = new List<int>();
				result.Add(result1);
				for (var reelLineIndex = 0; reelLineIndex < reelLine.Count; ++reelLineIndex)
				{
					result1.Add(reelLine[reelLineIndex][lineReelIndex]);
				}
			}
			return result;
		}

		public static bool HasIntersection(IEnumerable<int> firstArray, IEnumerable<int> secondArray)
		{
			// Gives false when either sequence is null. Otherwise it compares every pair,
			// enumerating secondArray again for each item of firstArray.
			if (firstArray != null && secondArray != null)
			{
				foreach (var item1 in firstArray)
				{
					foreach (var item2 in secondArray)
					{
						if (item1 == item2)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
	}
}
