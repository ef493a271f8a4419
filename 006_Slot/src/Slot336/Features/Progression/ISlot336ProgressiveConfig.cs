/*
 * Read-only slot 336 progressive configuration: activation and pre-fly delays, a chest holder name
 * format, progressive icon ids, an icon-to-chest mapping, and a sound holder name.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Features.Progression;

public interface ISlot336ProgressiveConfig
{
    int ActivationDelay { get; }
    string ChestHolderFormat { get; }
    List<int> ProgressiveIcons { get; }
    Dictionary<int, List<int>> IconsToChestMapping { get; }
    int DelayBeforeFly { get; }
    string SoundHolderName { get; }
}
