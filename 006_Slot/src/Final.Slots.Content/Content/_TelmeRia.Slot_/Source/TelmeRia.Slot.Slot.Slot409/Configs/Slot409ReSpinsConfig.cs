/*
 * Respin mode ids and grid name constants.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot409.Configs;

public class Slot409ReSpinsConfig
{
    public const int RegularReSpinsId = 0;
    public const int RegularReSpinsIdWithMultiplier = 1;
    public const int DoubleReSpinsId = 2;
    public const int DoubleReSpinsIdWithMultiplier = 3;

    /// <summary>
    /// Only ids 0 and 1 have entries, mapping to GRID_0 and GRID_1, so indexing with id 2 or 3
    /// throws KeyNotFoundException.
    /// </summary>
    public IDictionary<int, string> DoubleReSpinsCounterById = new Dictionary<int, string>
    {
        {RegularReSpinsId, Left},
        {RegularReSpinsIdWithMultiplier, Right}
    };

    public const string Left = "GRID_0";
    public const string Right = "GRID_1";
    public const string Middle = "GRID_2";
    public const string Regular = "Regular";
}
