/*
 * Three reward sizes in rising order: Small is 0, Middle 1 and Big 2.
 */
namespace ZALVETIA.Common.UI.UserInterface.ScratchCard.Enums
{
    public enum ScratchItemRewardSize
    {
        Small,
        Middle,
        Big
    }
}
