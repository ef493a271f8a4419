/*
 * Declares the disposable challenges indicator used in machine or lobby mode. It raises click,
 * long-click and available-challenge events carrying a ChallengeType, and it shows and hides
 * itself. It switches between challenges, updates progress, and plays async toasters for completed
 * missions, mission progress and newly available challenges. It also exposes its node, its group,
 * and its hidden and disabled flags.
 */
using System;
using ZALVETIA.Common.Model.Challenges;
using ZALVETIA.Common.UI.Model.Reward;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Challenges;
using Slots.Common.Events.Challenges;
namespace ZALVETIA.Common.UI.UserInterface.Challenges
{
    public interface IChallengesIndicatorScreen : IDisposable
    {
        event Action<ChallengeType> ClickAction;
        event Action<ChallengeType> LongClickAction;
        event Action<ChallengeType> ViewAvailableChallengeAction;

        AbstractNode IndicatorNode { get; }
        bool NodeDisabled { get; set; }
        bool IsIndicatorSwipeHidden { get; set; }
        IndicatorMode IndicatorMode { get; }

        ChallengesGroup ChallengesGroup { get; }

        bool Hidden { get; set; }
        /// <summary>
        /// Returns void while HideAsync returns a Task, so only hiding can be awaited by the
        /// caller.
        /// </summary>
        void ShowAsync(System.Threading.CancellationToken cancellationToken);
        bool ShowTooltip();
        System.Threading.Tasks.Task HideAsync(System.Threading.CancellationToken token);
        void UpdateIndicator(ChallengeInfo challengeInfo);

        /// <summary>
        /// The caller supplies the completed-missions count together with the challenge and the
        /// mission.
        /// </summary>
        System.Threading.Tasks.Task ShowMissionCompletedToasterAsync(
            ChallengeInfo challengeInfo,
            ChallengeMission challengeMission,
            int completedMissions,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task ShowMissionProgressToasterAsync(
            ChallengeMission missionInfo,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task ShowChallengeAvailableToasterAsync(
            ChallengeInfo challengeInfo,
            System.Threading.CancellationToken token);

        /// <summary>
        /// manualSwitch is false unless the caller passes true.
        /// </summary>
        void SwitchToNextChallenge(ChallengeInfo challengeInfo, bool manualSwitch = false);

        void UpdateIndicatorProgress(UpdateIndicatorProgressEvent message);
    }
}
