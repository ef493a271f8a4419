/*
 * Follow-up actions after the crafting box popup closes, numbered from zero.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    public enum CraftingBoxCloseAction
    {
        None = 0,
        OpenCraftingMainPage = 1,
        WalkthroughCollect = 2
    }
}
