/*
 * Tracks one jackpot's progress against its target. The only constructor sets all three values, so
 * the class has no parameterless constructor.
 */
namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376RedFreeSpinProgressionItem
    {
        public int JackpotId { get; set; }
        public int Target { get; set; }
        public int Progress { get; set; }

        public Slot376RedFreeSpinProgressionItem(int jackpotId, int target, int progress)
        {
            JackpotId = jackpotId;
            Target = target;
            Progress = progress;
        } 
    }
}
