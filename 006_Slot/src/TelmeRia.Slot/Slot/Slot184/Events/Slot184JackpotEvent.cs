
/*
 * Jackpot-win message. Its handler looks up JackpotId + 1 in the stage's jackpot list and shows
 * PrizePool in the popup.
 */
namespace TelmeRia.Slot.Slot.Slot184.Events
{
    internal class Slot184JackpotEvent
    {
        public int JackpotId;
        public double PrizePool;

        public Slot184JackpotEvent(int jackpotId, double prizePool)
        {
            JackpotId = jackpotId;
            PrizePool = prizePool;
        }
    }
}
