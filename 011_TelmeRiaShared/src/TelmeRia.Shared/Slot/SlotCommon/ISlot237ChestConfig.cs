/*
 * Settings for a chest feature: lists of progressive and wild ids, a sound holder name, an
 * animation name and two integer delays.
 */
namespace TelmeRia.Slot.SlotCommon.Slot237;

using System.Collections.Generic;

public interface ISlot237ChestConfig
{
    IList<int> ChestProgressiveIds { get; }

    IList<int> ChestWildIds { get; }

    IList<int> ChestWildSubstituteIds { get; }

    string SoundHolderName { get; }

    string IconAnimationName { get; }

    int DelayBeforeFly { get; }

    int DelayBeforeSubstitute { get; }
}
