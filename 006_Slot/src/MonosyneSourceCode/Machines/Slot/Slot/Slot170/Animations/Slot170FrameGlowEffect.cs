/*
 * Frame glow effect for Slot170 respins. It builds one action that starts the respin sound and, in
 * parallel, plays the frame's "active" animation followed by "default".
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.ReelsEffects;
using TelmeRia.Shared;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot170.Animations
{
    public class Slot170FrameGlowEffect : SlotComponent, IReelsEffect
    {
        private ControlNode _frameGlow;
        private SoundPlayerNode _startRespinSound;

        public override void Initialize()
        {
            base.Initialize();

            _frameGlow = MachineEnvironment.SlotScene.FindById<ControlNode>("frame_glow");
            // The sound lookup is null-conditional: if no "respin_start_sound" node exists, the
            // field is left null.
            _startRespinSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("respin_start_sound")?.ExtractSound();
        }

        public AbstractIntervalAction GetEffectAction()
        {
            // Active and default run in sequence, so the frame ends in its default look after the
            // glow.
            var animation = new SequenceInterval(new AbstractIntervalAction[]
            {
                _frameGlow.GetAnimation("active"),
                _frameGlow.GetAnimation("default")
            });
            
            return new ParallelInterval(new AbstractIntervalAction[]
            {
                new FuncIntervalAction(() => Utils.PlaySound(_startRespinSound)),
                animation
            });
        }
    }
}
