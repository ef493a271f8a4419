/*
 * Wraps the scene node of the global progress display and resolves the "progress_text_states"
 * child and the two number texts inside it once, in the constructor. Dimming, text enabling and
 * highlighting each post a state-machine event. SetProgress writes the value and size numbers
 * directly, with no animation.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot278.Progress
{
    public class Slot278GlobalProgressUiControl
    {
        private readonly ControlNode _progressNode;
        private readonly ControlNode _progressTextStates;
        private readonly AbstractTextRendererNode _progressText;
        private readonly AbstractTextRendererNode _progressSizeText;
        
        public Slot278GlobalProgressUiControl(ControlNode progressNode)
        {
            _progressNode = progressNode;
            // Both text lookups are made under this child, not under the outer node.
            _progressTextStates = progressNode.FindById<ControlNode>("progress_text_states");
            _progressText = _progressTextStates.FindById<AbstractTextRendererNode>("value_txt");
            _progressSizeText = _progressTextStates.FindById<AbstractTextRendererNode>("size_txt");
        }

        public void SetDimmed(bool isDimmed)
        {
            // The outer node receives only "dimmed" or "show"; the text states node has its own
            // separate states.
            _progressNode.PostStateMachineEvent(isDimmed ? "dimmed" : "show");
        }

        public void SetProgressTextEnabled(bool isEnabled)
        {
            _progressTextStates.PostStateMachineEvent(isEnabled ? "enabled" : "disabled");
        }

        public void SetProgress(int value, int size)
        {
            _progressText.TextRenderer.Number = value;
            _progressSizeText.TextRenderer.Number = size;
        }

        public Task HighlightAsync(CancellationToken token)
        {
            // Awaiting completes when the "anim" transition finishes; WithCancellation lets the
            // caller stop waiting when the token is cancelled.
            Task task = _progressTextStates.PostStateMachineEventAsync("anim", token);
            return task.WithCancellation(token);
        }
    }
}
