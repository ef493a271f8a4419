/*
 * Drives the gravestone feature panels by posting named state-machine events to scene nodes. The
 * group controller finds the "feature_panel" node for show and hide and sends each per-id call to
 * its own panel controller. That controller finds its "feature_{id}" node and turns a progress
 * number into a "step_{n}" event. Scene lookups are lazy, so the scene is first touched on the
 * first call, not in the constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.SlotCommon.Slot276;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers
{
    public class Slot276GravestonePanelsViewController
    {
        private readonly Lazy<AbstractNode> _gravestonePanels;

        public IList<int> GravestonePanelsIds => _gravestonePanelById.Keys.ToList();

        private readonly Dictionary<int, Slot276GravestonePanelViewController> _gravestonePanelById =
            new Dictionary<int, Slot276GravestonePanelViewController>();


        public Slot276GravestonePanelsViewController(
            List<int> panelsId,
            [NotNull] ISlot276ProgressiveConfig progressiveConfig,
            [NotNull] ISlotSceneProvider sceneProvider)
        {
            // Indexer assignment means a repeated id keeps only the last controller made for it,
            // not an error.
            foreach (int panelId in panelsId)
                _gravestonePanelById[panelId] = new Slot276GravestonePanelViewController(panelId, progressiveConfig, sceneProvider);

            _gravestonePanels = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("feature_panel"));
        }

        /// <summary>
        /// Posts "hidden", a different event from the "hide" that Enable(false) sends.
        /// </summary>
        public void Hide() => _gravestonePanels.Value.PostStateMachineEvent("hidden");

        public void Enable(bool isEnable)
            => _gravestonePanels.Value.PostStateMachineEvent(isEnable ? "default" : "hide");

        /// <summary>
        /// An id not passed to the constructor throws KeyNotFoundException here and in both
        /// SetProgress methods.
        /// </summary>
        public bool IsInState(int panelId, string stateId = "step_3_static")
            => _gravestonePanelById[panelId].IsInState(stateId);

        public void SetProgress(int panelId, int progress)
        {
            _gravestonePanelById[panelId].SetProgress(progress);
        }

        public Task SetProgressAsync(int panelId, int progress, CancellationToken token)
        {
            return _gravestonePanelById[panelId].SetProgressAsync(progress, token);
        }
    }

    public class Slot276GravestonePanelViewController
    {
        private readonly ISlot276ProgressiveConfig _progressiveConfig;
        private readonly Lazy<ControlNode> _gravestonePanel;

        public Slot276GravestonePanelViewController(
            int panelId,
            [NotNull] ISlot276ProgressiveConfig progressiveConfig,
            [NotNull] ISlotSceneProvider sceneProvider)
        {
            _progressiveConfig = progressiveConfig;
            _gravestonePanel = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>($"feature_{panelId}"));
        }

        public void SetProgress(int progress)
        {
            _gravestonePanel.Value.PostStateMachineEvent($"step_{progress}");
        }
        
        /// <summary>
        /// Only the final step is awaited: if MaxProgressSize were 3, progress 3 returns the task
        /// of the "step_3" transition, while progress 2 posts "step_2" and returns a finished task
        /// at once.
        /// </summary>
        public Task SetProgressAsync(int progress, CancellationToken token)
        {
            if (progress == _progressiveConfig.MaxProgressSize)
            {
                return _gravestonePanel.Value.PostStateMachineEventAsync($"step_{progress}", token);
            }

            // The returned task is dropped, so the caller goes on while this step's animation may
            // still be running.
            _gravestonePanel.Value.PostStateMachineEventAsync($"step_{progress}", token);
            return Task.CompletedTask;
        }

        public bool IsInState(string stateId)
            => _gravestonePanel.Value.IsInState(stateId);
    }
}
