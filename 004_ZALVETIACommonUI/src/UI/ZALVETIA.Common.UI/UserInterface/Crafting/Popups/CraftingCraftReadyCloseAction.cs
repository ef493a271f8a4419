/*
 * Outcomes when the crafting ready popup closes, numbered from zero for None.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    public enum CraftingCraftReadyCloseAction
    {
        None = 0,
        Closed = 1,
        OpenCraftPage = 2
    }
}
