/*
 * Abstract base for a challenge container that shows rewards. It reports whether the inherited
 * container's state machine has a "show" state active and lets subclasses report how many rewards
 * are achieved. It also holds a navigation control that InitializeNavigation stores and
 * DisableNavigation switches off.
 */
using System.Linq;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom
{
    public abstract class RewardChallengeContainer : ChallengeContainerUiControl, IRewardChallengeContainer
    {
        private INavigationAndLoadingControl _rewardNavigationExecutor;
        public abstract int CountAchievedRewards { get; }
    
        public bool IsShown
        {
            get
            {
                return _challengeContainer.StateMachine.GetActiveStates().Any(state => state.Id == "show");
            }
        }
        
        protected RewardChallengeContainer(AbstractNode rootNode) : base(rootNode)
        {
        }

        public virtual void InitializeNavigation(INavigationAndLoadingControl rewardNavigationExecutor)
        {
            _rewardNavigationExecutor = rewardNavigationExecutor;
        }
        
        /// <summary>
        /// Turns off next, previous, last and first navigation, so InitializeNavigation must have
        /// stored a control before this is called.
        /// </summary>
        public virtual void DisableNavigation()
        {
            _rewardNavigationExecutor.SetNextState(false);
            _rewardNavigationExecutor.SetPreviousState(false);
            _rewardNavigationExecutor.SetLastState(false);
            _rewardNavigationExecutor.SetFirstState(false);
        }
    }
}
