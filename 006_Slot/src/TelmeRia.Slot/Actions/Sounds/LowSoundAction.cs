using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Actions.Sounds
{
    /// <summary>
    /// Brings the (background) sound down to silence and stops it, so a win plays over it; a PlaySoundAction starts it
    /// again afterwards.
    /// </summary>
    public class LowSoundAction : FadeStopSoundAction
    {
        public LowSoundAction(SoundPlayerNode sound) : base(sound)
        {
        }
    }
}
