/*
 * Defines one bowl's milestone progress as a spin or start-game reply reports it, plus a wrapper
 * that holds those entries in a string-keyed dictionary.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin
{
    public class Slot390MilestoneBowlProgressionModel
    {
        public int CurrentMilestoneId { get; set; }
        public int Delta { get; set; }
        public int Total { get; set; }
        public Slot384BowlColor Color { get; set; }
        public bool NewMilestoneReached { get; set; }
    }

    public class Slot390MilestonesModel
    {
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> milestones { get; set; }
    }
}
