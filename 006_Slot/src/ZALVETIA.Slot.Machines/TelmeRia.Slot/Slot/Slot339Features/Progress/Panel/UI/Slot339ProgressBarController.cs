/*
 * Drives the progress panel UI: a panel holder, one indicator and 19 item nodes, all resolved
 * lazily from the slot scene. Workers call SetProgress for an instant restore, UpdateProgressAsync
 * to animate a newly reached step, ResetProgressItems to clear all items, and then
 * UpdateIndicatorState to pick the indicator state from the items' IsActive flags. SetAverageBet
 * only forwards a value to the indicator text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI
{
    public class Slot339ProgressBarController
    {
        private const int ItemsStartIndex = 0;
        /// <summary>
        /// Items are named item_0 through item_18, and progress counts map onto these indexes.
        /// </summary>
        private const int ItemsCount = 19;

        private readonly Slot339ProgressPanelHolder _panelHolder;
        private readonly Slot339ProgressIndicator _progressIndicator;
        private readonly IList<Slot339ProgressPanelItem> _progressPanelItems;

        public Slot339ProgressBarController(ISlotSceneProvider sceneProvider)
        {
            // No scene lookup happens in the constructor; each node is found on first use, and the
            // indicator and items are searched for inside the panel node.
            var panelHolderLazy = new Lazy<ControlNode>(() => sceneProvider.SlotScene.FindById<ControlNode>("progress_panel"));
            _panelHolder = new Slot339ProgressPanelHolder(panelHolderLazy);

            var progressIndicatorNodeLazy = new Lazy<ControlNode>(() => panelHolderLazy.Value.FindById<ControlNode>("indicator"));
            _progressIndicator = new Slot339ProgressIndicator(progressIndicatorNodeLazy);

            _progressPanelItems = Enumerable.Range(ItemsStartIndex, ItemsCount)
                .Select(i => string.Format("item_{0}", i))
                .Select(nodeId => new Lazy<ControlNode>(() => panelHolderLazy.Value.FindById<ControlNode>(nodeId)))
                .Select(lazyItem => new Slot339ProgressPanelItem(lazyItem))
                .ToList();
        }

        /// <summary>
        /// Activates the first progress items without animation and never deactivates any, so items
        /// lit earlier stay lit unless ResetProgressItems ran first; progress 5 lights items 0 to
        /// 4, and any value of 19 or more lights all items.
        /// </summary>
        public void SetProgress(int progress)
        {
            for (int i = ItemsStartIndex; i < progress && i < _progressPanelItems.Count; i++)
            {
                _progressPanelItems[i].Activate();
            }
        }

        public Task UpdateProgressAsync(int progress, CancellationToken token)
        {
            // Zero progress needs no items and no animation, so a completed task is returned.
            if (progress == ItemsStartIndex)
            {
                return Task.CompletedTask;
            }

            // All steps but the newest are set at once, and the newest one animates; for progress
            // 5, items 0 to 3 activate instantly and item 4 plays its upgrade animation.
            var itemsCountForInstantUpdate = progress - 1;
            for (int i = ItemsStartIndex; i < itemsCountForInstantUpdate; i++)
            {
                _progressPanelItems[i].Activate();
            }

            // At progress 20, all 19 items are already active and there is no item left to
            // animate, so the indicator's win animation plays instead.
            if (_progressPanelItems.Count <= itemsCountForInstantUpdate)
            {
                return _progressIndicator.AverageBetWinStateAsync(token);
            }

            return _progressPanelItems[itemsCountForInstantUpdate].ActivateWithAnimationAsync(token);
        }

        public void ResetProgressItems()
        {
            foreach (var item in _progressPanelItems)
            {
                item.Deactivate();
            }
        }

        public void ShowProgressPanel()
        {
            _panelHolder.ShowEnabled();
        }

        public void HideProgressPanel()
        {
            _panelHolder.Hide();
        }

        public void DimmProgressPanel()
        {
            _panelHolder.ShowDisabled();
        }

        public void UpdateIndicatorState()
        {
            // The first indicator state is posted every time, then replaced by the idle state only
            // when all 19 items are active.
            _progressIndicator.SuperReSpinFeatureState();

            if (_progressPanelItems.All(i => i.IsActive))
            {
                _progressIndicator.AverageBetIdleState();
            }
        }

        public void SetAverageBet(long bet)
        {
            _progressIndicator.SetAverageBetValue(bet);
        }
    }
}
