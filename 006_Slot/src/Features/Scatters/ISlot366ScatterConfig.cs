/*
 * Slot366 scatter config: two dictionaries from string keys to integer lists, named for colours
 * and jackpots.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public interface ISlot366ScatterConfig
    {
        Dictionary<string, List<int>> IconsToColorMapping { get; }
        Dictionary<string, List<int>> IconsToJackpotMapping { get; }
    }
}
