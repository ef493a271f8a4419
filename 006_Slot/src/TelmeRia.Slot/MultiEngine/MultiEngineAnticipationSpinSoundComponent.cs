using TelmeRia.Core.Sounds;
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.SoundsComponents;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The reel sound models of a machine with several reel engines: the spin sounds taken in turn (as
    /// <see cref="NReelSpinSoundComponent"/>), one anticipation sound per reel of the widest engine.
    /// </summary>
    internal class MultiEngineAnticipationSpinSoundComponent : NReelSpinSoundComponent
    {
        public MultiEngineAnticipationSpinSoundComponent(int soundsCount) : base(soundsCount)
        {
        }

        protected override IAnticipationSounds CreateAnticipatorSounds(string anticipationReel) => new MultiEngineAnticipationSounds(anticipationReel, MachineEnvironment);
    }
}
