/*
 * Drives the progress bar panels through named state-machine events. The group controller toggles
 * the "feature_progress" node and sends each per-id call to a panel controller. That controller
 * finds its "progression_{id}" node. Both scene lookups wait until first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using JetBrains.Annotations;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot276.Progressive.ViewControllers
{
    public class Slot276ProgressPanelsViewController
    {
        private readonly Lazy<AbstractNode> _progressPanels;

        private readonly Dictionary<int, Slot276ProgressPanelViewController> _progressPanelById =
            new Dictionary<int, Slot276ProgressPanelViewController>();

        public Slot276ProgressPanelsViewController(
            List<int> panelsId,
            [NotNull] ISlotSceneProvider sceneProvider)
        {
            // A repeated id replaces the earlier controller; an id left out here throws
            // KeyNotFoundException in both SetProgress methods.
            foreach (int panelId in panelsId)
                _progressPanelById[panelId] = new Slot276ProgressPanelViewController(panelId, sceneProvider);

            _progressPanels = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>("feature_progress"));
        }

        public void Enable(bool isEnable)
            => _progressPanels.Value.PostStateMachineEvent(isEnable ? "default" : "hide");

        public void SetProgress(int panelId, int progress)
        {
            _progressPanelById[panelId].SetProgress(progress);
        }
        
        public Task SetProgressAsync(int panelId, int progress, CancellationToken token)
        {
            return _progressPanelById[panelId].SetProgressAsync(progress, token);
        }
    }

    public class Slot276ProgressPanelViewController
    {
        private readonly Lazy<AbstractNode> _progressPane;

        public Slot276ProgressPanelViewController(
            int panelId,
            [NotNull] ISlotSceneProvider sceneProvider)
        {
            _progressPane = new Lazy<AbstractNode>(() => sceneProvider.SlotScene.FindById<AbstractNode>($"progression_{panelId}"));
        }

        public void SetProgress(int progress)
        {
            // Posts the "_static" variant of the step event, a separate event from the one the
            // async method sends.
            _progressPane.Value.PostStateMachineEvent($"step_{progress}_static");
        }

        /// <summary>
        /// Unlike the gravestone panels, every step's event task is returned, so callers can await
        /// each transition.
        /// </summary>
        public Task SetProgressAsync(int progress, CancellationToken token)
            => _progressPane.Value.PostStateMachineEventAsync($"step_{progress}", token);
    }
}
