/*
 * Read-only map from each int key to a list of int icon replacements.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
    public interface ISlot322SmartFakeReelsConfig
    {
        IReadOnlyDictionary<int, IList<int>> IconReplaceRules { get; }
    }
}
