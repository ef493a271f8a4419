using TelmeRia.Core.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    public partial class Slot167AnimationProviderComponent
    {
        /// <summary>
        /// The lines of a spin whose scatter line was put last: every line is shown once (as in auto spins), then
        /// <see cref="Slot167Events.OneTimeLineActionDone"/> lets the slot switcher start a featured spin.
        /// </summary>
        private AbstractIntervalAction GetLineActionWithOneTimeActionEvent(IReelSoundModel soundModel) =>
            new SequenceInterval(
                GetAutoSpinVideLineAnimation(soundModel),
                new FuncIntervalAction(OnLineActionDone));
    }
}
