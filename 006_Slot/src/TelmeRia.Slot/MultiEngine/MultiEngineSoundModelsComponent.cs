using TelmeRia.Slot.SoundsComponents;

namespace TelmeRia.Slot.MultiEngine
{
    /// <summary>
    /// The reel sound models of a machine with several reel engines: the spin sound models component whose regular and
    /// free spins sound models the machine builds itself (CreateRegularSoundModel / CreateFreeSpinsSoundModel) from the
    /// sounds scene (_soundsScene); registered as the <see cref="SpinSoundModelsComponent"/>.
    /// </summary>
    internal abstract class MultiEngineSoundModelsComponent : SpinSoundModelsComponent
    {
    }
}
