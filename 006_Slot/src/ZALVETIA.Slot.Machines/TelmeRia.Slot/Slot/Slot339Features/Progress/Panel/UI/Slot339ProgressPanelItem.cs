/*
 * Represents one progress panel step, posting active, inactive or upgrade events to its node and
 * tracking whether it was last activated.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI
{
    public class Slot339ProgressPanelItem
    {
        private readonly Lazy<ControlNode> _itemControlLazy;

        /// <summary>
        /// Changes only through Activate and Deactivate, including the Activate call at the end of
        /// the animated path.
        /// </summary>
        public bool IsActive { get; private set; }

        public Slot339ProgressPanelItem(Lazy<ControlNode> itemControlLazy)
        {
            _itemControlLazy = itemControlLazy;
        }

        public void Activate()
        {
            _itemControlLazy.Value.PostStateMachineEvent("active");
            IsActive = true;
        }

        public void Deactivate()
        {
            _itemControlLazy.Value.PostStateMachineEvent("inactive");
            IsActive = false;
        }

        /// <summary>
        /// IsActive is set only after the upgrade event finishes; if the awaited task is cancelled
        /// or faults, Activate is skipped and IsActive keeps its old value.
        /// </summary>
        public async Task ActivateWithAnimationAsync(CancellationToken token)
        {
            await _itemControlLazy.Value
                .PostStateMachineEventAsync("upgrade", token)
                .WithCancellation(token);

            Activate();
        }
    }
}
