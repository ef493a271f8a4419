/*
 * Lists the four kinds of prize in the Bonus291 bonus game: multiplier, jackpot, coins and free
 * spins.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus291
{
    public enum Bonus291PrizeType
    {
        Multiplier,
        Jackpot,
        Coins,
        FreeSpins
    }
}
