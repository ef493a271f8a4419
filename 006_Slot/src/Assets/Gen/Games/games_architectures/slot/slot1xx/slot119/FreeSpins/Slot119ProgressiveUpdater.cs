/*
 * Controls the free-spins instruction panel and the counter text inside it, which shows how many
 * progressive icons are still needed. The panel is switched by posting state machine events: fs_2
 * for the progressive view and default to hide it. Both nodes are looked up once in the
 * constructor.
 */
using TelmeRia.Core.ReelNetAPI;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot119.FreeSpins
{
    internal class Slot119ProgressiveUpdater
    {
        private const string Fs2 = "fs_2";
        private const string FsInstructionName = "fs_instructions";

        private readonly ControlNode _fsPanel;
        private readonly AbstractTextRendererNode _progressiveCounterText;

        private readonly Slot119ProgressiveStateHelper _progressiveStateHelper;

        public Slot119ProgressiveUpdater(ContainerNode scene, Slot119ProgressiveStateHelper progressiveStateGetter)
        {
            _progressiveStateHelper = progressiveStateGetter;

            _fsPanel = scene.FindById<ControlNode>(FsInstructionName);
            _progressiveCounterText = _fsPanel.FindById<AbstractTextRendererNode>("fs_counter_txt");
        }

        /// <summary>
        /// Posts fs_2 only when the response has free spins, progress is below its size, and the
        /// first active zone is above 2; any other case posts default.
        /// </summary>
        public void UpdateProgressiveCounterVisible(SpinResponse current)
        {
            if (current == null)
            {
                return;
            }
            var progressiveState = _progressiveStateHelper.GetProgressiveState(current);
            bool isSummingExtension = current.FreeSpins.Count > 0;
            bool isFsNotComplete = progressiveState != null && progressiveState.currentProgress < progressiveState.progressiveSize;
            bool isFsInProgressEngine = current.ActiveGameZones.Count > 0 && current.ActiveGameZones[0] > 2;

            _fsPanel.PostStateMachineEvent(isSummingExtension && isFsNotComplete && isFsInProgressEngine ? Fs2 : "default");
        }

        /// <summary>
        /// Wraps the fs_2 event in an action, so it fires at its place inside a sequence instead of
        /// when the sequence is built.
        /// </summary>
        public AbstractIntervalAction GetShowProgressivePanelAnimation()
        {
            return new Monosyne.Actions.FuncIntervalAction(() => { _fsPanel.PostStateMachineEvent(Fs2); });
        }

        public void HideProgressivePanel()
        {
            _fsPanel.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Shows what remains, progressiveSize minus currentProgress: 10 - 7 shows 3. Nothing
        /// changes for a null response or one without free spins.
        /// </summary>
        public virtual void UpdateProgressiveCounter(SpinResponse current)
        {
            if (current == null || current.FreeSpins.Count == 0)
            {
                return;
            }
            var progressiveState = _progressiveStateHelper.GetProgressiveState(current);
            _progressiveCounterText.TextRenderer.Text = (progressiveState.progressiveSize - progressiveState.currentProgress).ToString();
        }

        /// <summary>
        /// Shows the given value with negatives clamped, so -2 shows 0.
        /// </summary>
        public virtual void UpdateProgressiveCounter(int progress)
        {
            _progressiveCounterText.TextRenderer.Text = (progress > 0 ? progress : 0).ToString();
        }
    }
}
