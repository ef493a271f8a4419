/*
 * Shows or hides the quests indicator's swipe tooltip.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestsIndicator
{
    public interface IQuestsIndicatorSwipeTooltip
    {
        void ShowSwipeTooltip();
        void HideSwipeTooltip();
    }
}
