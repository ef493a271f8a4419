using TelmeRia.Shared.Slot.Common.Events;

namespace TelmeRia.Shared.Slot.Events.Jackpot
{
    public class JackpotEvents
    {
        // A jackpot was won; the sender awaits Task until the jackpot's celebration releases it.
        public class Won : AwaitEvent
        {
            public int JackpotId { get; }
            public long WinAmount { get; }
            public int JackpotMultiplier { get; }

            public Won(int jackpotId, long winAmount, int jackpotMultiplier = 1)
            {
                JackpotId = jackpotId;
                WinAmount = winAmount;
                JackpotMultiplier = jackpotMultiplier;
            }
        }
    }
}
