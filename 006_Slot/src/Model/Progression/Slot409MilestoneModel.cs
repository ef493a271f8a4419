/*
 * Wraps the bowl progress that is used for milestones.
 */
namespace TelmeRia.Slot.Slot.Slot409.Model.Progression
{
    public class Slot409MilestoneModel
    {
        public Slot409BowlModel Bowl { get; set; }

        /// <summary>
        /// Default is one static instance shared by every reader, starting at milestone 0 with a
        /// total of 0. Setting its Bowl properties changes what all readers see.
        /// </summary>
        public static Slot409MilestoneModel Default = new Slot409MilestoneModel
        {
            Bowl = new Slot409BowlModel
            {
                CurrentMilestoneId = 0,
                Total = 0
            }
        };
    }
}
