/*
 * Challenge showroom popup that yields no value (Unit) and also serves as its own navigation and
 * loading control. It reports rewards-tab and badges-tab clicks, challenge tab changes and shows,
 * and reward total counts through events. It can hide the badges tab, and it takes the reward
 * challenge container it displays.
 */
using ZALVETIA.Common.Model.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UserInterface.Widgets.SwipeTable;
using Monosyne;
using Slots.Common.StagesBase;
using System;

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom
{
    public interface IShowroomPopup : IPopupV3<Unit>, INavigationAndLoadingControl
    {
        event Action<RewardsTabType> RewardsTabButtonClicked;

        event Action<BadgesTabType> BadgesTabButtonClicked;

        event Action<string> ChallengeTabChanged;

        event Action<string, bool> ChallengeTabShown;

        event Action<string, int> RewardsTotalCountChanged;

        void HideBadgesTab();

        void SetChallengeContainer(UI.UserInterface.UserCenter.ChallengeShowroom.IRewardChallengeContainer challengeContainer);
    }
}
