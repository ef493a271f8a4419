/*
 * Milestone progress wrapper holding the bowl state.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409MilestoneDto
    {
        public Slot409BowlDto Bowl { get; set; }
    }
}
