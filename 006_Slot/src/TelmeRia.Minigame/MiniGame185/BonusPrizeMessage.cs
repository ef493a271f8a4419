using Slots.Common.API.Model.Machine;

namespace TelmeRia.Minigame.MiniGame185
{
    /// <summary>
    /// A prize of the pick bonus (minigame 185) as the server sends it: its id (the pick it answers), its type and,
    /// for a jackpot prize, the jackpot won. Slots extend it with their own prize values.
    /// </summary>
    public class BonusPrizeMessage : IBonusPrizeMessage
    {
        public int id { get; set; }

        public BonusPrizeType type { get; set; }

        public int jackpotId { get; set; }
    }
}
