/*
 * A flight duration plus two int maps: one from icon id to feature id, and one from icon-with-key
 * id to icon-without-key id.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot276
{
    public interface ISlot276FlyingConfig
    {
        int FlightDuration { get; }
        IDictionary<int, int> FeatureIdByIconId { get; }
        IDictionary<int, int> IconWithoutKeyIdByIconWithKeyId { get; }
    }
}
