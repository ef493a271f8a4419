/*
 * Declares a provider of the collectable frenzy icons as integers.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.Processor.Collect;

public interface ICollectableFrenzyIconsDataProvider
{
    IEnumerable<int> GetIcons();
}
