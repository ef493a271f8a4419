/*
 * Fixed layout and icon ids for this slot: five reels by three lines, with the bonus and scatter
 * icons also serving as anticipation icons.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot196;

internal static class Slot196Constants
{
    public const int ReelCount = 5;
    public const int LineCount = 3;
    public const int WinLinesCount = 50;
    public const int RegularEngineIndex = 0;
    public const int BonusIconId = 0;
    public const int ScatterIconId = 1;
    public static readonly IList<int> JackpotProgressiveIds = new[] { 0, 1, 2, 3 };
    public static readonly IList<int> AnticipationIcons = new[] { BonusIconId, ScatterIconId };
}
