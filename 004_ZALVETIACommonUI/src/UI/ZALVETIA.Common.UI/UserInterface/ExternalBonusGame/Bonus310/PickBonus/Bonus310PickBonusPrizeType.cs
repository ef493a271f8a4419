/*
 * Prize types in the Bonus310 pick bonus, which keep Empty and None as separate values.
 */
namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus310.PickBonus
{
    public enum Bonus310PickBonusPrizeType
    {
        Multiplier,
        Jackpot,
        Coins,
        Empty,
        None
    }
}
