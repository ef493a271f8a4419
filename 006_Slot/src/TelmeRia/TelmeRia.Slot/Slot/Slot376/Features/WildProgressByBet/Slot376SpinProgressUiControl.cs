/*
 * Drives the progress bar's scene nodes through state machine events. The container switches
 * between show, dimmed, hide and sized show states. Three groups of item nodes, found by name
 * pattern, each display the same progress count. Item transitions are collected into one parallel
 * interval, so the returned task finishes when every item's transition has finished.
 */
namespace TelmeRia.Slot.Slot.Slot376.Features.WildProgressByBet
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    using TelmeRia.Slot.Scene;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.Common;
    using Monosyne.Scene.V3;

    using Monosyne.Ext;
    using Slots.Common.Helpers;

    public class Slot376SpinProgressUiControl : ISlot376SpinProgressUiControl
    {
        /// <summary>
        /// Number of item groups. Group t holds the nodes matching item_t_{0}.
        /// </summary>
        private const int Capacity = 3;

        private int _progress;
        private readonly ControlNode _container;
        private readonly IFramePulse _framePulse;

        private readonly Dictionary<int, IList<ControlNode>> _items = new Dictionary<int, IList<ControlNode>>(Capacity);

        public Slot376SpinProgressUiControl(
            ControlNode container,
            IFramePulse framePulse)
        {
            _container = container;
            _framePulse = framePulse;
            for (var itemType = 0; itemType < Capacity; itemType++)
            {
                // The doubled braces leave a literal {0} in the pattern, e.g. item_1_{0} for group
                // 1, which FindAllByPattern uses to match the numbered nodes.
                _items[itemType] = container.FindAllByPattern($"item_{itemType}_{{0}}").Cast<ControlNode>().ToList();
            }
        }

        public Task UpdateProgressAsync(int progress, bool isBetChanged, CancellationToken cancellationToken)
        {
            var intervalActions = new List<AbstractIntervalAction>();
            // Stored before the loop because UpdateProgressInternal reads _progress. Every group
            // gets the same value.
            _progress = progress;
            foreach (var nodesList in _items.Values)
            {
                UpdateProgressInternal(nodesList, isBetChanged, intervalActions);
            }

            return _framePulse.StartActionAsync(new ParallelInterval(intervalActions), cancellationToken);
        }

        public void SetEnabled(bool isEnabled)
        {
            _container.PostStateMachineEvent(isEnabled ? "show" : "dimmed");
        }

        public Task ChangeProgressBarSize(int size, CancellationToken token)
        {
            // Waits for the container to finish its show_{size} transition, e.g. show_1 for size
            // 1.
            return _framePulse.StartActionAsync(
                _container.PostStateMachineEventAndWait($"show_{size}"),
                token).WithCancellation(token);
        }

        public void ResetProgressSize()
        {
            // Returns every item node of every group to "default". The container state is left as
            // it is.
            var allNodes = _items.Values.SelectMany(nodesList => nodesList);
            foreach (var node in allNodes)
            {
                node.PostStateMachineEvent("default");
            }
        }

        private void UpdateProgressInternal(
            IList<ControlNode> nodesList,
            bool isBetChanged,
            List<AbstractIntervalAction> abstractIntervalActions)
        {
            for (var index = 0; index < nodesList.Count; index++)
            {
                // Nodes before the progress count are filled, with "static" after a bet change and
                // "win" otherwise, and the rest get "default". For example, with progress 2 and
                // four nodes on a normal update, nodes 0 and 1 get win and nodes 2 and 3 get
                // default.
                var intervalAction = nodesList[index].PostStateMachineEventAndWait(index < _progress
                    ? isBetChanged ? "static" : "win"
                    : "default");
                abstractIntervalActions.Add(intervalAction);
            }
        }

        public void HideProgressBar()
        {
            _container.PostStateMachineEvent("hide");
        }
    }
}
