/*
 * Keeps the latest level update between two calls. Handle stores it and, while experience is
 * active, adds experience for the current total feature value with the update's multiplier. Run
 * later turns the stored update into a UserLevel, passes it with the experience to the game
 * session and clears it. For a given update, Handle must come before Run, since Run does nothing
 * while no update is stored or the experience condition is unsatisfied.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Maas.Api.Model;
using TelmeRia.Shared.Slot.AsyncCommunication.Events;
using TelmeRia.Shared.Slot.Experience;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.API.Model.UserInfo;

namespace TelmeRia.Shared.Slot.AsyncCommunication.Components
{
    /// <summary>
    /// Takes the user level update that comes with the spin (or by async communication): the experience bar grows
    /// with the bet while the reels spin, and the level data itself is applied when the spin stops.
    /// </summary>
    public class LevelExperienceComponent : ListenerSlotComponent, IRunnerComponent, IListener<UserLevelUpdateEvent>
    {
        protected readonly IEventAggregator EventAggregator;
        protected readonly IGameSession GameSession;
        protected readonly IGameStateMachine StateMachine;
        protected readonly GameFeatureManager BetManager;
        protected readonly ICondition IsExperienceActive;

        /// <summary>
        /// Every Handle call sets this, even to null, so a newer event replaces an update that Run
        /// has not applied yet. Only Run clears it.
        /// </summary>
        protected LevelUpdateModel LevelUpdate;

        public LevelExperienceComponent(IEventAggregator eventAggregator, IGameSession gameSession,
                                        IGameStateMachine stateMachine, IConditionProvider conditionProvider,
                                        GameFeatureManager betManager)
        {
            EventAggregator = eventAggregator;
            GameSession = gameSession;
            StateMachine = stateMachine;
            BetManager = betManager;
            IsExperienceActive = conditionProvider.GetCondition<ICondition>(ExperienceConditions.IsExperienceActive);
        }

        public virtual void Handle(UserLevelUpdateEvent message)
        {
            LevelUpdate = message.LevelUpdate;

            if (LevelUpdate == null || !IsExperienceActive.IsSatisfied())
            {
                return;
            }

            // The experience added rests on the feature value at the moment of the event, not on
            // its value when Run later applies the level.
            GameSession.ExperienceController.Add(BetManager.TotalFeatureValue, LevelUpdate.ExpMultiplier);
        }

        public virtual void Run(Awaiter<bool> awaiter)
        {
            // If the condition turns false after Handle, the update stays stored and is not
            // cleared until a later Run finds the condition true.
            if (LevelUpdate == null || !IsExperienceActive.IsSatisfied())
            {
                return;
            }

            UpdateLevelData(LevelUpdate, LevelUpdate.LevelUp);
            LevelUpdate = null;
        }

        protected void UpdateLevelData(LevelUpdateModel model, bool levelUp)
        {
            var level = new UserLevel
            {
                level = model.Level,
                levelUp = levelUp,
                nextLevelExperience = model.NextLevelExperience,
                prevLevelExperience = model.PrevLevelExperience,
                nextLevelReward = model.NextLevelReward
            };

            GameSession.UpdateLevelData(level, model.Experience);
        }
    }
}
