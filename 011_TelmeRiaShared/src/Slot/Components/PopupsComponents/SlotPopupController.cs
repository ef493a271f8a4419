/*
 * Shows a popup by sending a show-popup event through the event aggregator, then waiting until the
 * completion source carried in that event finishes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Slot.Events;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Components.PopupsComponents
{
    [Obsolete("Use IMachineOpenPopupManager instead with own popup controller")]
    public class SlotPopupController
    {
        private readonly IEventAggregator _eventAggregator;

        public SlotPopupController(
            IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public async Task ShowAsyncV3(GameComponent popup)
        {
            // A cancelled source ends the call normally without an error, while other exceptions
            // still reach the caller.
            try
            {
                // The handler of the event decides when this await ends; if nothing completes the
                // source, the call never returns.
                var tcs = new TaskCompletionSource<bool>();
                var showMessage = new SlotEvents.ShowPopupV3Event(popup, tcs);
                _eventAggregator.SendMessage(showMessage);
                await tcs.Task;
            }
            catch (TaskCanceledException)
            {
            }
        }
    }
}
