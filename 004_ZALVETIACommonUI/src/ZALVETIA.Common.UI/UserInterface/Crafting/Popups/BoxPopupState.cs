/*
 * Box popup navigation states, with Previous at minus one, BoxedOut at zero and Next at one.
 */
namespace ZALVETIA.Common.UI.UserInterface.Crafting.Popups
{
    public enum BoxPopupState
    {
        Previous = -1,
        BoxedOut = 0,
        Next = 1,
        Autoloop = 2
    }
}
