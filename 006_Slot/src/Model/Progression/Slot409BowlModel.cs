/*
 * Holds bowl progress as a current milestone id and an accumulated total.
 */
namespace TelmeRia.Slot.Slot.Slot409.Model.Progression
{
    public class Slot409BowlModel
    {
        public int CurrentMilestoneId { get; set; }
        public int Total { get; set; }
    }
}
