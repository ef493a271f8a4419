/*
 * Routes spin-progress panel commands to a UI control of type T and plays the respin animation
 * with its sound. T is built by reflection around the scene's spin progress node. The control, the
 * animation node and the sound are each resolved lazily on first use, so the scene and sound scene
 * must be loaded before any method runs. Every method except ShowReSpinAnimation forwards directly
 * to the control.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;

namespace TelmeRia.Slot.Slot.Slot348.Progress.Panel
{
    public class Slot348SpinProgressPanelController<T> : ISlot348IndicatorController where T : Slot348SpinProgressUIControl
    {
        private readonly Lazy<T> _progress;
        private readonly Lazy<ControlNode> _rsAnimation;
        private readonly Lazy<SoundPlayerNode> _updateSound;
        private const string SpinProgressNodeId = "spin_progress";
        private const string RsAnimationNode = "rs_anim";
        private const string IndicatorUpdateSound = "respin_indicator_sound";

        public Slot348SpinProgressPanelController(ISlotSceneProvider sceneProvider)
        {
            // Activator.CreateInstance requires T to have a public constructor taking a single
            // ControlNode; otherwise the first access to _progress throws.
            _progress = new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), sceneProvider.SlotScene.FindById<ControlNode>(SpinProgressNodeId)));
            _rsAnimation = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>(RsAnimationNode));
            _updateSound = new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<AbstractNode>(IndicatorUpdateSound).ExtractSound());
        }

        public void UpdateProgress(int progress)
        {
            _progress.Value.Progress = progress;
        }

        public void SetEnabled(bool isEnabled)
        {
            _progress.Value.SetEnabled(isEnabled);
        }

        public void ToFreeSpins()
        {
            _progress.Value.SetToFreeSpins();
        }

        public void ToReSpins()
        {
            _progress.Value.SetToReSpins();
        }

        public void UpdateFreeSpinsCounter(int count)
        {
            _progress.Value.SetFreeSpinsCount(count);
        }

        public void UpdateReSpinsCounter(int count)
        {
            _progress.Value.SetReSpinsCount(count);
        }

        public void ShowReSpinAnimation()
        {
            // Stopping before posting the show event means a sound still playing from an earlier
            // trigger is stopped before Play starts it again.
            _updateSound.Value.Stop();
            _rsAnimation.Value.PostStateMachineEvent("show");
            _updateSound.Value.Play();
        }
    }
}
