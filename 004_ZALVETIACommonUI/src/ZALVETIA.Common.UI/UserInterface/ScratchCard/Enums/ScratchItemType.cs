/*
 * A scratch item rewards coins or a multiplier. Coins is 0 and the default.
 */
namespace ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums
{
    public enum ScratchItemType
    {
        Coins,
        Multiplier
    }
}
