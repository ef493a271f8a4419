/*
 * Tooltip click reactions: stay open, close and handle, or close and propagate.
 */
namespace ZALVETIA.Common.UserInterface.Tooltips.Abstract
{
    public enum CloseTooltipType
    {
        DoNotClose,
        CloseAndHandleClick,
        CloseAndPropagateClick
    }
}
