/*
 * Drives the progress bar, its update effect and the indicator animation in the slot scene. All
 * three nodes are looked up lazily on first use. InitProgress sets the bar's maximum from the
 * config and a starting value. SetValue changes the value silently, while SetValueAsync also plays
 * the effect and then waits UpdateAnimationDuration on the frame pulse.
 */
using System;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot308.Config;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot308.Progress
{
    internal class Slot308ProgressIndicatorController
    {
        private readonly Slot308ProgressionConfig _config;
        private readonly IFramePulse _pulse;
        private readonly Lazy<ControlNode> _effect;
        private readonly Lazy<ControlNode> _indicator;
        private readonly Lazy<ProgressBarNode> _progressBar;

        public Slot308ProgressIndicatorController(ISlotSceneProvider scene, Slot308ProgressionConfig config, IFramePulse pulse)
        {
            _config = config;
            _pulse = pulse;
            _indicator = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("indicator"));
            _effect = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>("progress_effect"));
            // The bar is the parent of the "progress_anim" node. If that parent is not a
            // ProgressBarNode, the cast yields null and the first bar access throws.
            _progressBar = new Lazy<ProgressBarNode>(() => scene.SlotScene.FindById<AbstractNode>("progress_anim").Parent as ProgressBarNode);
        }

        public Task ShowAnimationAsync(CancellationToken token)
            => _indicator.Value.PostStateMachineEventAsync("anim", token);

        public void InitProgress(int value = 0)
        {
            _progressBar.Value.Numeric.Max = _config.ProgressMax;
            _progressBar.Value.Numeric.Value = value;
        }

        /// <summary>
        /// Only the value changes, so the maximum must already be set by InitProgress.
        /// </summary>
        public void SetValue(int value) => _progressBar.Value.Numeric.Value = value;

        public Task SetValueAsync(int value, CancellationToken token)
        {
            _progressBar.Value.Numeric.Value = value;
            _effect.Value.PostStateMachineEvent("anim");
            // The returned task completes once the configured duration has passed on the frame
            // pulse, or ends early if the token is cancelled.
            return GameTimer.Wait(_config.UpdateAnimationDuration, _pulse, token);
        }
    }
}
