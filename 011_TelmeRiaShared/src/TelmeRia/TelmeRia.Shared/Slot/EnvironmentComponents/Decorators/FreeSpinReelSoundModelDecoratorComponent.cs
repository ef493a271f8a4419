/*
 * Supplies the machine environment's free-spin sound model as the reel sound model for this
 * decorator.
 */
using TelmeRia.Core.Sounds;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    public class FreeSpinReelSoundModelDecoratorComponent : ReelSoundModelDecoratorComponent
    {
        protected override IReelSoundModel GetSoundModel()
        {
            return MachineEnvironment.FreeSpinSoundModel;
        }
    }
}
