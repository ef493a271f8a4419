/*
 * Wraps the progress widgets: a container that is shown or dimmed through state-machine events, a
 * progress bar, a text node and an effect node. SetProgress sets the text and the bar immediately.
 * SetProgressAsync first snaps to the target value. It then runs the effect's "anim" event and a
 * smooth bar update from the old to the new value in parallel, on the bar's frame pulse.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot166;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot261.Progress
{
    public class Slot261ProgressUiControl
    {
        private readonly ControlNode _container;
        private readonly ProgressBarNode _progress;
        private readonly AbstractTextRendererNode _currentProgressText;
        private readonly ControlNode _effect;

        public Slot261ProgressUiControl(ControlNode container, ProgressBarNode progress, 
            AbstractTextRendererNode currentProgressText, ControlNode effect)
        {
            _container = container;
            _progress = progress;
            _currentProgressText = currentProgressText;
            _effect = effect;
        }

        public void SetProgress(int value, int size)
        {
            SetProgressText(value, size);
            // The bar's numeric range starts at 0 and ends at size, with value as the current
            // position.
            _progress.Numeric.SetValues(0, value, size);
        }

        public void SetEnabled(bool isEnabled)
        {
            // Only the event names "show" and "dimmed" are posted. The container's own state
            // machine decides how each looks.
            _container.PostStateMachineEvent(isEnabled ? "show" : "dimmed");
        }

        public Task SetProgressAsync(int from, int to, int size, CancellationToken token)
        {
            // Covers the range 0 to size, moving from from to to. The 1000 is passed through
            // unchanged.
            AbstractIntervalAction smoothUpdate = Slot166Helper.SmoothUpdate(_progress, 0, size, from, to, 1000);
            
            return _progress.FramePulse.StartActionAsync(new SequenceInterval(
                new FuncIntervalAction(() => SetProgress(to, size)),
                new ParallelInterval(
                    _effect.PostStateMachineEventAndWait("anim"),
                    smoothUpdate)),
                token);
        }

        private void SetProgressText(int value, int size)
        {
            // For value 3 and size 10 the text reads "3/10".
            _currentProgressText.TextRenderer.Text = $"{value}/{size}";
        }
    }
}
