/*
 * A plain settable data object implementing IBonusPrizeMessage: an id, a prize type and a jackpot
 * id.
 */
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Minigame
{
    public class Slot190BonusPrizeMessage : IBonusPrizeMessage
    {
        public int id { get; set; }
        public BonusPrizeType type { get; set; }
        public int jackpotId { get; set; }
    }
}
