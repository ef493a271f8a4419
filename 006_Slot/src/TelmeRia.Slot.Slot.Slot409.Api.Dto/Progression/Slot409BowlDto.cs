/*
 * Bowl progress: the current milestone id and a total.
 */
namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Progression
{
    public class Slot409BowlDto
    {
        public int CurrentMilestoneId { get; set; }
        public int Total { get; set; }
    }
}
