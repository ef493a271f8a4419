/*
 * Specializes the group challenge container for medals. It shows the shadow, stores the achieved
 * medal count and hooks the medal table of each added group. Whenever the central medal changes,
 * its date and coins fill the reward info panel and the panel is shown. Each new table is then
 * rewound to its last medal. Before the current group is removed, the reward info is hidden unless
 * the init_reward state reports Exited.
 */
using ZALVETIA.Common.Model.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom;
using ZALVETIA.Common.UI.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.GroupByYear;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Models;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

#pragma warning disable CS3013

namespace ZALVETIA.Common.UserInterface.UserCenter.ChallengeShowroom.Medals
{
    public class MedalChallengeContainer : GroupChallengeContainer
    {
        private int _countAchievedRewards;

        public override int CountAchievedRewards => _countAchievedRewards;

        public MedalChallengeContainer(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Runs the base overload first and then stores the count that CountAchievedRewards
        /// returns.
        /// </summary>
        public void PostInitialize(IReadOnlyList<IDataView<object>> years, IYearSwipeTooltip yearSwipeTooltip, int countAchievedMedals)
        {
            PostInitialize(years, yearSwipeTooltip);
            _countAchievedRewards = countAchievedMedals;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _shadow.Hidden = false;
        }

        public override Task RemoveCurrentGroupContainerAsync()
        {
            // First throws if no child state has the id init_reward. The hide event is sent unless
            // that state's status is Exited.
            AbstractState state = _rewardInfo.StateMachine.Children.First(state1 => state1.Id == States.InitReward);
            if (state.Status != StateStatus.Exited)
            {
                RewardInfo_HideReward();
            }
            
            return base.RemoveCurrentGroupContainerAsync();
        }

        public override void AddNewGroupContainer(IGroupContainer newGroupContainer)
        {
            // Subscribes before RewindToLastMedal, so a central-item change caused by the rewind
            // can reach OnCentralMedalChanged.
            newGroupContainer.GetGroupContent<IMedalTableContainer>().CentralMedalChanged += OnCentralMedalChanged;
            base.AddNewGroupContainer(newGroupContainer);
            
            newGroupContainer.GetGroupContent<IMedalTableContainer>().RewindToLastMedal();
        }

        private void OnCentralMedalChanged(IMedalContainer medal)
        {
            _rewardDate.TextRenderer.Text = medal.Date.ToFormattedString('/');
            // "#,#" with the invariant culture turns 1234567 into "@1,234,567". A value of 0
            // formats as an empty string, which gives just "@".
            _rewardCoins.TextRenderer.Text = "@" + medal.Coins.ToString("#,#", CultureInfo.InvariantCulture);
            RewardInfo_ShowReward();
        }
    }
}
