/*
 * Messages for a bonus: one carries the number of the bonus pick won from the wheel, and the other
 * carries no data and only marks the pick's end.
 */
namespace TelmeRia.Slot.Slot.Slot326.Events
{
    public class Slot326BonusEvents
    {
        public class BonusPickWonFromWheel
        {
            public int BonusNumber { get; }

            public BonusPickWonFromWheel(int bonusNumber)
            {
                BonusNumber = bonusNumber;
            }
        }

        public class BonusPickEnded
        {

        }
    }
}
