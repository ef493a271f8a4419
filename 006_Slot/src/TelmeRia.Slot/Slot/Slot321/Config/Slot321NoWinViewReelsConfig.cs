/*
 * Two fixed reel layouts, each with five rows of eight ids; the non-zero leading entries per row
 * number 4, 4, 6, 6 and 8, matching the slot config's ReelsHeight.
 */
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot321.Config;

public class Slot321NoWinViewReelsConfig
{
    private static List<List<int>> RandomChoice1 => new()
    {
        new List<int> { 7, 4, 7, 8, 0, 0, 0, 0 },
        new List<int> { 3, 3, 6, 8, 0, 0, 0, 0 },
        new List<int> { 5, 7, 6, 6, 3, 3, 0, 0 },
        new List<int> { 7, 8, 8, 9, 9, 6, 0, 0 },
        new List<int> { 9, 9, 5, 7, 7, 7, 9, 9 },
    };

    private static List<List<int>> RandomChoice2 => new()
    {
        new List<int> { 7, 5, 5, 7, 0, 0, 0, 0 },
        new List<int> { 4, 7, 7, 3, 0, 0, 0, 0 },
        new List<int> { 7, 7, 4, 6, 6, 5, 0, 0 },
        new List<int> { 3, 3, 8, 8, 7, 7, 0, 0 },
        new List<int> { 6, 6, 6, 6, 8, 8, 3, 3 },
    };

    /// <summary>
    /// Evaluated once at construction; because the static properties are expression-bodied, each
    /// instance gets freshly built lists.
    /// </summary>
    public readonly List<List<List<int>>> Choices = new() { RandomChoice1, RandomChoice2 };
}
