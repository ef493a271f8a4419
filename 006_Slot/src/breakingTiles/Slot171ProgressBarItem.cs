/*
 * Implements the leveled progress bar with nodes found under "progress_bar_holder". Initialize
 * must run before any other member, because every method uses the nodes it looks up. Show, hide,
 * lock and unlock all switch the holder between "default" and "dimmed". A single level item shows
 * the tier, and hits and wins play on the "tierAnim" node.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.AnimationNodes;
using Monosyne.Scene.V3.Iso.RendererNodes;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171ProgressBarItem : IProgressBarItemWithLevel
    {
        private const string ProgressBarHolder = "progress_bar_holder";
        private const string TargetHolder = "target_holder";

        private ILevelItemWithLevel _levelItem;
        private ControlNode _levelIndicator;
        private ControlNode _progressHolder;
        private ControlNode _tierAnimObject;

        public void Initialize(ContainerNode gameScene, SoundPlayerNode sound)
        {
            _progressHolder = gameScene.FindById<ControlNode>(ProgressBarHolder);
            _levelIndicator = _progressHolder.FindById<ControlNode>("tier");
            _tierAnimObject = _progressHolder.FindById<ControlNode>("tierAnim");
            // The single level item wraps the "tier" node with index 0.
            _levelItem = new Slot171LevelItem(_levelIndicator, sound, 0, _progressHolder.FindById<ContainerNode>(TargetHolder));
        }

        /// <summary>
        /// Deliberately empty. The level comes from SetLevel rather than from a count.
        /// </summary>
        public void Restore(int count)
        {
        }

        /// <summary>
        /// Returns the same level item for any index.
        /// </summary>
        public ILevelItem GetLevel(int index)
        {
            return _levelItem;
        }

        /// <summary>
        /// The flag is ignored, and the holder is dimmed either way.
        /// </summary>
        public void Hide(bool isFeatureOn)
        {
            _progressHolder.PostStateMachineEvent("dimmed");
        }

        public void Show()
        {
            _progressHolder.PostStateMachineEvent("default");
        }

        public void Lock()
        {
            _progressHolder.PostStateMachineEvent("dimmed");
        }

        public void Unlock()
        {
            Show();
        }

        public void Reset()
        {
            Show();
        }

        /// <summary>
        /// The returned task is not awaited, so the hit animation runs in the background.
        /// </summary>
        public void OnBreak()
        {
            _tierAnimObject.PostStateMachineEventAsync("hit");
        }

        public Task WinAsync()
        {
            // Unlike OnBreak, this returns the task so callers can wait for the win animation.
            return _tierAnimObject.PostStateMachineEventAsync("win");
        }

        public void SetLevel(int level)
        {
            _levelItem.SetLevel(level);
        }
    }
}
