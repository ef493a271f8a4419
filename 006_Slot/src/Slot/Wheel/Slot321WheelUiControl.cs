/*
 * The wheel popup control. After initialisation it finds its content node and drives that node's
 * state machine: an event to show, then win and fold states whose names include the multiplier.
 * State changes are skipped once cancellation is requested or the content node is disposed.
 */
using Slots.Common.Scene.Resources.Slot;
using Monosyne.Audio;
using Monosyne.Subsystems;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common.API.Model;
using Slots.Common.Assets;
using Slots.Common.StagesBase;
using Monosyne.Net;
using Monosyne.Tools.Events;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using System.Threading.Tasks;
using System.Threading;
using Slots.Common.Helpers;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot321.Wheel
{
    [SlotResource("slot/popups/wheel/scene.object")]
    public class Slot321WheelUiControl : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Places the popup at the bottom when in portrait orientation.
        /// </summary>
        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Bottom;
        public ControlNode WheelObject { get; private set; }

        public Slot321WheelUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            WheelObject = _sceneObject.FindById<ControlNode>("content");
        }

        public void Show()
        {
            // Posted without waiting, unlike the win and fold states.
            WheelObject.PostStateMachineEvent("show");
        }

        public Task WinAsync(int multiplier, CancellationToken token)
        {
            // With multiplier 5 the state is win_x5, so the scene needs a state for every
            // multiplier the server can send.
            var state = string.Format(Slot321WheelStates.WheelWinFormat, multiplier);
            return ToStateAsync(state, token);
        }

        public Task FoldAsync(int multiplier, CancellationToken token)
        {
            var state = string.Format(Slot321WheelStates.WheelFoldFormat, multiplier);
            return ToStateAsync(state, token);
        }

        private Task ToStateAsync(string state, CancellationToken token)
        {
            // Returns an already completed task instead of posting, so awaiting callers continue
            // without error after the wheel is disposed or the token is cancelled.
            if (token.IsCancellationRequested || WheelObject.IsDisposed)
            {
                return Task.CompletedTask;
            }

            return WheelObject.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
