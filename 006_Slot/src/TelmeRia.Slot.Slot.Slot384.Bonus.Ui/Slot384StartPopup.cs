/*
 * Start popup for a bonus mini game, loaded from a resource path with a placeholder. It finds a
 * start or back button and a win text node. Button clicks are forwarded through
 * StartButtonPressed, and show and hide events drive its state machine. The click handler is
 * attached in OnInitialize and detached in Dispose, so the forwarding lasts exactly between those
 * two calls.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Ui
{
    /// <summary>
    /// The path holds a {0} slot, so the concrete scene depends on the value substituted for it.
    /// </summary>
    [DynamicSlotResource("slot/popups/startMiniGame/{0}.object")]
    [NotUniquePerMoment(1)]
    public class Slot384StartPopup : PopupV3Layout<Unit>
    {
        private const string WinTextNodeId = "total_win_text";
        
        private ButtonNode _button;
        private BitmapTextNode _winText;

        public event Action StartButtonPressed;

        public Slot384StartPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            // Falls back to back_button when the scene has no start_button. If neither exists,
            // _button stays null, and the click hookup and unhook are both skipped.
            _button = _sceneObject.FindById<ButtonNode>("start_button") ?? _sceneObject.FindById<ButtonNode>("back_button");
            _winText = _sceneObject.FindById<BitmapTextNode>(WinTextNodeId);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            if (_button != null)
            {
                // Clicks are relayed through OnButtonPressed rather than exposing the button, so
                // callers subscribe to StartButtonPressed only.
                _button.Clicked += OnButtonPressed;
            }
        }

        public Task Show(System.Threading.CancellationToken token)
        {
            return PostStateEvent("show", token);
        }

        public Task Hide(System.Threading.CancellationToken token)
        {
            return PostStateEvent("hide", token);
        }
        
        private Task PostStateEvent(string @event, System.Threading.CancellationToken token)
        {
            // Only exceptions thrown while starting the event call are swallowed, and a completed
            // task is returned instead. A returned task that later faults or is cancelled still
            // surfaces to whoever awaits it.
            try
            {
                return _sceneObject.PostStateMachineEventAsync(@event, token).WithCancellation(token);
            }
            catch (Exception)
            {
            }
            return Task.CompletedTask;
        }

        private void OnButtonPressed()
        {
            // The null-conditional invoke lets a click with no subscribers pass without error.
            StartButtonPressed?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing before base disposal stops the button from keeping this popup's
            // handler alive or calling it after disposal.
            if (_button != null)
            {
                _button.Clicked -= OnButtonPressed;
            }
            
            base.Dispose(disposing);
        }
        
        public void SetWinText(long value)
        {
            // Does nothing when the scene lacks total_win_text, matching the null left by
            // InitializeComponents.
            if (_winText != null)
            {
                _winText.TextLineRenderer.Text = value.ToCommaSeparatedString();
            }
        }
    }
}
