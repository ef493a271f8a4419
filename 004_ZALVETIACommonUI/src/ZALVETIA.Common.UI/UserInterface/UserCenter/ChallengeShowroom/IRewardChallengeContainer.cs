/*
 * Extends the challenge container with its parent node, a count of achieved rewards, a shown flag,
 * and navigation that is set up with an executor and can be turned off.
 */
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom
{
    public interface IRewardChallengeContainer : IChallengeContainer
    {
        AbstractNode Parent { get; }

        int CountAchievedRewards { get; }

        bool IsShown { get; }

        void InitializeNavigation(INavigationAndLoadingControl rewardNavigationExecutor);

        void DisableNavigation();
    }
}
