using Monosyne.Scene.V3;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The reel sounds of the regular spins as a service (the free spins' one derives and gives its model).</summary>
    public class ReelSoundModelDecoratorComponent : SlotComponent, IReelSoundModel
    {
        protected virtual IReelSoundModel GetSoundModel()
        {
            return MachineEnvironment.RegularSpinSoundModel;
        }

        public SoundPlayerNode GetStartSpinSound() => GetSoundModel().GetStartSpinSound();
        public SoundPlayerNode GetReelAccelerationSound() => GetSoundModel().GetReelAccelerationSound();
        public SoundPlayerNode GetStopReelSound() => GetSoundModel().GetStopReelSound();
        public SoundPlayerNode GetAnticipatorSound(int reel, int anticipator) => GetSoundModel().GetAnticipatorSound(reel, anticipator);
        public SoundPlayerNode GetWinSound() => GetSoundModel().GetWinSound();
    }
}
