/*
 * Constants for slot 99: two integer values and one shared static list of six integers.
 */
using System.Collections.Generic;
namespace TelmeRia.Slot.Slot.Slot99;

internal static class Slot99Constants
{
    public const int CorrectIconsIdValue = 20;

    public const int MaxRandomVoicesIndex = 7;

    public static readonly List<int> IconsToChange = new() { 3, 4, 5, 13, 14, 15 };
}
