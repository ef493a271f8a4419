/*
 * A crafting prize item whose prize arrives as a string rather than a number.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Interfaces
{
    public interface ICraftingPrizeItemUiControl
    {
        void SetPrizeText(string prize);
    }
}
