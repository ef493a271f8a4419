/*
 * Holds one item control per node matching "item_{0}", counted from index 0. The list position is
 * the reel index callers pass in. Each update compares the item's recorded Progress with the
 * requested value to choose between ignoring the request or hiding, appearing, jumping to a static
 * step or playing a step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator
{
    public class Slot321CashFallsProgressUiControl
    {
        private readonly ContainerNode _containerNode;
        private IList<Slot321CashFallsProgressItemUiControl> _items;

        public Slot321CashFallsProgressUiControl(ContainerNode containerNode)
        {
            _containerNode = containerNode;
            InitializeItems();
        }

        private void InitializeItems()
        {
            _items = _containerNode
                .FindAllByPattern<ControlNode>("item_{0}", Slot321CashFallsConstants.ProgressItemMinStepIndex)
                .Select(i => new Slot321CashFallsProgressItemUiControl(i))
                .ToList();
        }

        public void HideAll()
        {
            _items.ForEach(item => item.Hide());
        }
        
        /// <summary>
        /// Items at -1 or -2 are skipped, and the rest are lowered by one. So 3 becomes 2 and plays
        /// "step_2", while 0 becomes -1 and hides the item.
        /// </summary>
        public void DecrementAll()
        {
            _items.ForEach(item =>
            {
                if (item.Progress > -1)
                {
                    UpdateProgress(item, item.Progress - 1);
                }
            });
        }

        /// <summary>
        /// Synchronous; the returned task is already complete.
        /// </summary>
        public Task UpdateProgressAsync(int index, int newProgress, CancellationToken token)
        {
            UpdateProgress(index, newProgress);
            return Task.CompletedTask;
        }
        
        public void UpdateProgress(int index, int newProgress)
        {
            UpdateProgress(_items[index], newProgress);
        }

        private void UpdateProgress(Slot321CashFallsProgressItemUiControl item, int newProgress)
        {
            var currentProgress = item.Progress;
            // First rule: a request of 0 or below for an item that is already unset or default is
            // ignored.
            if (newProgress <= 0 && currentProgress < 0)
            {
                return;
            }
                
            // A request of -1 hides the item, and so does a request of 0 when the item is already
            // at 0.
            if (newProgress == -1 || (newProgress == currentProgress && newProgress == 0))
            {
                item.SetActive(false);
                return;
            }

            // Requesting 3 on an unset (-1) item plays "appear", which records 3.
            if ((newProgress == Slot321CashFallsConstants.ProgressItemMaxStepIndex && currentProgress == Slot321CashFallsConstants.ProgressItemUnsetIndex))
            {
                item.SetActive(true);
                return;
            }
            
            // A default (-2) item asked for 0 to 2 jumps straight to "static_N" with no step
            // animation.
            if ((currentProgress == Slot321CashFallsConstants.ProgressItemDefaultIndex) && newProgress >= Slot321CashFallsConstants.ProgressItemMinStepIndex && newProgress < Slot321CashFallsConstants.ProgressItemMaxStepIndex)
            {
                item.SetProgress(newProgress);
                return;
            }
            
            // Everything else plays "step_N". For example, 3 → 2 posts "step_2", and 3 on a
            // default item posts "step_3".
            item.UpdateProgress(newProgress);    
        }
    }
}
