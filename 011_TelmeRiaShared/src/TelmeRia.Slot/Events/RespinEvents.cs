/*
 * Respin messages. Start and End carry a settable whole-number win amount, while Update carries a
 * double fixed in its constructor.
 */
namespace TelmeRia.Slot.Events
{
    namespace RespinEvents
    {
        public class Start
        {
            public long WinAmount { get; set; }
        }

        public class Update
        {
            public double WinAmount { get; }

            public Update(double winAmount)
            {
                WinAmount = winAmount;
            }
        }

        public class End
        {
            public long WinAmount { get; set; }
        }
    }
}
