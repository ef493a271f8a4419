/*
 * Integer settings for a key indicator and its bubble: progressive id, hide times, spin threshold,
 * an idle interval range and two progression count lists.
 */
namespace TelmeRia.Slot.SlotCommon.Slot237;

using System.Collections.Generic;

public interface ISlot237KeyIndicatorConfig
{
    int KeyProgressiveId { get; }

    int BubbleHideTime { get; }

    int BubbleHideTimeOnStart { get; }

    int SpinCountToShowBubble { get; }

    int IdleMinInterval { get; }

    int IdleMaxInterval { get; }

    IList<int> FirstKeyProgressionCount { get; }

    IList<int> SecondKeyProgressionCount { get; }
}
