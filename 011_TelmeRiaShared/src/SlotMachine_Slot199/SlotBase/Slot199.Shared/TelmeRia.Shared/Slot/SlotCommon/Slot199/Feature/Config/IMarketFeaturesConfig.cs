/*
 * Holds two read-only maps, one from feature strings to int ids and one from int keys to card
 * strings. Nothing here forces them to be inverses of each other.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot199
{
    public interface IMarketFeaturesConfig
    {
        IReadOnlyDictionary<string, int> FeaturesMapping { get; }
        IReadOnlyDictionary<int, string> FeaturesCardMapping { get; }
    }
}
