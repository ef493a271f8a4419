/*
 * Tooltip with two reward rows as layout groups. SetLinesCount(false) asks for the first row only,
 * and Show and Hide switch its visibility.
 */
using Monosyne.Scene.V3.Layout;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    public interface IQuestCenterMilestoneRewardTooltip
    {
        LinearLayoutGroupNode RewardsFirstLine { get; }
        LinearLayoutGroupNode RewardsSecondLine { get; }

        void SetLeftPoints(int pointsLeft);
        void SetLinesCount(bool isSecondLineNeeded);
        void Show();
        void Hide();

    }
}
