/*
 * Copies milestone progress per key and flags each key whose milestone id rose since the previous
 * Convert call on this instance.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot408.Providers.Progression;

public class Slot408MilestoneConverter : ISlot408MilestoneConverter
{
    private Dictionary<string, Slot390MilestoneBowlProgressionModel> _currentMilestones;

    public Dictionary<string, Slot390MilestoneBowlProgressionModel> Convert(
        Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones)
    {
        var mappedMilestones = new Dictionary<string, Slot390MilestoneBowlProgressionModel>();
        foreach (var milestone in milestones)
        {
            mappedMilestones.Add(milestone.Key, milestone.Value);
            // On the first call nothing is stored yet, so the flag keeps its incoming value.
            // Later, a previous id of 2 and a new id of 3 gives true, and equal ids give false.
            if (!_currentMilestones.IsNullOrEmpty())
            {
                mappedMilestones[milestone.Key].NewMilestoneReached =
                    milestone.Value.CurrentMilestoneId > _currentMilestones[milestone.Key].CurrentMilestoneId;
            }
        }

        // Stored as the baseline for the next call.
        _currentMilestones = mappedMilestones;
        return mappedMilestones;
    }
}
