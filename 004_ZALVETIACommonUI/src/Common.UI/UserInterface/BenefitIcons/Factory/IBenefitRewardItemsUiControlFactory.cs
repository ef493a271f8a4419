/*
 * Creates reward layout elements asynchronously: a plus separator, and an icon for a RewardInfo
 * that defaults to not single and to Light colour.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.UI.Model.Reward;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.Factory
{
    public interface IBenefitRewardItemsUiControlFactory
    {
        Task<LayoutElementUiControl> GetPlusRewardSeparator();

        Task<LayoutElementUiControl> GetBenefitIconUiControl(
            RewardInfo rewardInfo,
            bool isSingleReward = false,
            RewardColorMode colorMode = RewardColorMode.Light);
    }
}
