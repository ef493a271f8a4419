using System;

namespace Slots.Common.Managers
{
    /// <summary>
    /// The user's experience points: a spin adds its bet times the experience multiplier; the level bar is told
    /// when the experience starts changing, while it changes and when it has changed.
    /// </summary>
    public class ExperienceController : IExperienceController
    {
        public event Action<double> ExperienceChanged;

        public event Action ExperienceStartChanging;

        public event Action ExperienceChanging;

        public double CurrentExperience { get; private set; }

        public void AnimateIndicator()
        {
            ExperienceStartChanging?.Invoke();
            ExperienceChanged?.Invoke(CurrentExperience);
        }

        public void AnimateIndicatorLoop()
        {
            ExperienceChanging?.Invoke();
        }

        public void Add(double bet, double multiplier)
        {
            CurrentExperience += bet * multiplier;
            ExperienceChanged?.Invoke(CurrentExperience);
        }

        public void SetCurrent(double experience)
        {
            CurrentExperience = experience;
            ExperienceChanged?.Invoke(CurrentExperience);
        }
    }
}
