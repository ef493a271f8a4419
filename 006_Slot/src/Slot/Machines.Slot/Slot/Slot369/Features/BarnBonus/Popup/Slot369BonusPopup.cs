/*
 * View for the shared bonus popup, whose resource path is a template filled in per bonus. It
 * forwards start-button clicks through StartButtonPressed. It plays its default, show, idle and
 * hide states by posting state-machine events to the scene object, and the three async ones return
 * tasks wrapped with the token.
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
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Popup
{
    [DynamicSlotResource("slot/popups/bonus/{0}.object")]
    public class Slot369BonusPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// This is a public Action field rather than an event, so any holder can replace or invoke
        /// it. The controller adds and removes a handler through it.
        /// </summary>
        public Action StartButtonPressed;
        private ButtonNode _startButton;

        public Slot369BonusPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();
            _startButton = _sceneObject.FindById<ButtonNode>("start_button");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The start button is optional. A popup scene without start_button simply never raises
            // StartButtonPressed.
            if (_startButton != null)
            {
                _startButton.Clicked += OnStartButtonPressed;
            }
        }

        private void OnStartButtonPressed()
        {
            StartButtonPressed?.Invoke();
        }

        public void Default()
        {
            _sceneObject.PostStateMachineEvent("default");
        }

        public Task ShowAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("show", token).WithCancellation(token);
        }

        public Task IdleAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("idle", token).WithCancellation(token);
        }

        public Task HideAsync(CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync("hide", token).WithCancellation(token);
        }
       
        protected override void Dispose(bool disposing)
        {
            // Unhooks the click handler before the base disposes the node.
            if (_startButton != null)
            {
                _startButton.Clicked -= OnStartButtonPressed;
            }

            base.Dispose(disposing);
        }
    }
}
