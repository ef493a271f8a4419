/*
 * Bottom button mode, where GoToPlay is 0 and Buy is 1 by default numbering.
 */
namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    public enum XBlastBottomButtonState
    {
        GoToPlay,
        Buy
    }
}
