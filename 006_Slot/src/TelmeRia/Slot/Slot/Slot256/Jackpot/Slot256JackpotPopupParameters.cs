/*
 * Holds the data for a jackpot popup: the win amount, the jackpot id and the multiplier. All three
 * are set once in the constructor and are read-only afterwards.
 */
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot256.Jackpot
{
    public class Slot256JackpotPopupParameters
    {
        public long WinAmount { get; }
        public int JackpotId { get; }
        public int Multiplier { get; }

        public Slot256JackpotPopupParameters(long winAmount, int jackpotId, int multiplier)
        {
            WinAmount = winAmount;
            JackpotId = jackpotId;
            Multiplier = multiplier;
        }
    }
}
