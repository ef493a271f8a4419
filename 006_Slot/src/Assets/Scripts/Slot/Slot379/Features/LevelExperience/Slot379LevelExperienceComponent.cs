/*
 * Applies user level updates for Slot379 coming from two events. The shared UserLevelUpdateEvent
 * is processed only when it carries an update, experience is active, and neither end-of-free-spins
 * condition holds. Slot379UserLevelUpdateEvent is processed with no checks. Both paths store the
 * update in LevelUpdate, update the level data, and send a LevelReward message on a level-up with
 * non-empty rewards. Run is overridden with an empty body.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Slot.AsyncCommunication.Components;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot379.Features.LevelExperience
{
    public class Slot379LevelExperienceComponent : LevelExperienceComponent, IListener<Slot379UserLevelUpdateEvent>
    {
        private readonly ICondition _isFreeSpinEnd;
        private readonly ICondition _isSuperFreeSpinsEndCurrentRound;

        public Slot379LevelExperienceComponent(IEventAggregator eventAggregator, IGameSession gameSession, 
                                               IGameStateMachine stateMachine, IConditionProvider conditionProvider,
                                               GameFeatureManager betManager)
            : base(eventAggregator, gameSession, stateMachine, conditionProvider, betManager)
        {
            // Conditions are looked up by name once, at construction; the level update strategy
            // looks up the same two names.
            _isFreeSpinEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEndFunc");
            _isSuperFreeSpinsEndCurrentRound = conditionProvider.GetCondition<ICondition>("IsEndSuperFreeSpinsCurrentRound");
        }

        public override void Handle(UserLevelUpdateEvent message)
        {
            // Assigned before the checks, so LevelUpdate holds the latest message even when
            // processing is skipped.
            LevelUpdate = message.LevelUpdate;

            if (LevelUpdate == null
               || !IsExperienceActive.IsSatisfied()
               || _isFreeSpinEnd.IsSatisfied()
               || _isSuperFreeSpinsEndCurrentRound.IsSatisfied())
            {
                return;
            }

            ProcessUserExperience();
        }

        public void Handle(Slot379UserLevelUpdateEvent message)
        {
            LevelUpdate = message.LevelUpdate;
            // This path skips every check, so senders must supply a non-null update, since
            // ProcessUserExperience reads its fields.
            ProcessUserExperience();
        }

        /// <summary>
        /// Replaces the base Run with no action; the awaiter passed in is not touched.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter)
        {
        }

        private void ProcessUserExperience()
        {
            UpdateLevelData(LevelUpdate, LevelUpdate.LevelUp);
            // A reward message goes out only on level-up with a rewards object that is neither
            // null nor the shared Empty instance. Its coin amount is TotalReward, paired with a
            // new awaiter set to false, a default boost info and RateStatus.None.
            if (LevelUpdate.LevelUp
                && LevelUpdate.LevelUpdateRewards != null
                && LevelUpdate.LevelUpdateRewards != UserLevelUpdateRewardsInfoModel.Empty)
            {
                EventAggregator.SendMessage(new LevelReward(new Awaiter<bool>(false),
                   new Slots.Common.Slot.Model.LevelRewards { rewardCointAmount = LevelUpdate.LevelUpdateRewards.TotalReward },
                   new Slots.Common.API.Model.Machine.BoostLevelUpInfo(), Slots.Common.API.Model.Machine.RateStatus.None));
            }
        }
    }
}
