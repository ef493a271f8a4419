using Slots.Common;
using TelmeRia.Core.Conditions;

namespace TelmeRia.Shared.Slot.Experience
{
    /// <summary>
    /// The slot's experience condition: the experience (level bar) is active when the game session has its
    /// experience controller.
    /// </summary>
    public class ExperienceConditionRegistrar : IConditionRegistrar
    {
        private readonly IGameSession _gameSession;

        public ExperienceConditionRegistrar(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        public void RegisterConditions(IConditionProvider conditionProvider)
        {
            conditionProvider.RegisterCondition(ExperienceConditions.IsExperienceActive,
                new FuncCondition(() => _gameSession.ExperienceController != null));
        }
    }
}
