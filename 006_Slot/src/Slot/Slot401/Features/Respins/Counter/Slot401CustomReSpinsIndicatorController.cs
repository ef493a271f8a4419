/*
 * Drives the respin counter panel. Showing sets the counter from the current spin response's
 * respin count and then shows the panel. Hiding returns the panel to "default", and each update
 * posts a per-value highlight state to the counter node inside the panel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Counter
{
    public class Slot401CustomReSpinsIndicatorController : ICustomReSpinsIndicatorController
    {
        private const string ReSpinsPanel = "rs_counter_panel";
        private const string ReSpinsCounter = "rs_counter";
        private const string HighlightState = "highlight";

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Lazy<ControlNode> _rsPanel;
        private readonly Lazy<ControlNode> _rsCounter;
        public Slot401CustomReSpinsIndicatorController(ISlotSceneProvider slotSceneProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
            _rsPanel = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(ReSpinsPanel));
            // The counter is searched for inside the panel, so its first use also resolves the
            // panel.
            _rsCounter = new Lazy<ControlNode>(() => _rsPanel.Value.FindById<ControlNode>(ReSpinsCounter));
        }
        public void ShowIndicator(bool isRestore)
        {
            UpdateIndicator(_responseProvider.Current.ReSpinCount);
            _rsPanel.Value.PostStateMachineEvent("show");
        }

        public void HideIndicator()
        {
            _rsPanel.Value.PostStateMachineEvent("default");
        }

        public void UpdateIndicator(int value)
        {
            // The event name includes the count, so a value of 3 gives "highlight_3". The returned
            // task is not awaited, so the method does not wait for the transition.
            _rsCounter.Value.PostStateMachineEventAsync($"{HighlightState}_{value}");
        }
        /// <summary>
        /// No extra animation plays for won spins; the returned task is already complete.
        /// </summary>
        public Task PlayExtraSpinsWonAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
