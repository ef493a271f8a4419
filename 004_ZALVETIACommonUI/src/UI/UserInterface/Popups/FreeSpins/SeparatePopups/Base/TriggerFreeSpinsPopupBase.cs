/*
 * Base class for free-spins trigger popups (start and retrigger) that the caller drives phase by
 * phase. It finds an optional spin-count text node and an optional start button. A press only
 * raises StartButtonPressed and does not close anything. The caller awaits ShowAsync, IdleAsync
 * and HideAsync with its own cancellation token and sets the count or resets with Default as
 * needed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base
{
    public class TriggerFreeSpinsPopupBase : PopupV3Layout<Unit>
    {
        /// <summary>
        /// Protected names for the state events, for subclasses; the methods here post the same
        /// strings as literals.
        /// </summary>
        protected const string Show = "show";
        protected const string Idle = "idle";
        protected const string Hide = "hide";

        private AbstractTextRendererNode _fsCountTextNode;
        private ButtonNode _startButton;

        public event Action StartButtonPressed;

        public TriggerFreeSpinsPopupBase(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _fsCountTextNode = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
            _startButton = _sceneObject.FindById<ButtonNode>("start_button");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The start button is optional, so without one StartButtonPressed is never raised.
            if (_startButton != null)
            {
                _startButton.Clicked += OnStartButtonPressed;
            }
        }

        private void OnStartButtonPressed()
        {
            StartButtonPressed?.Invoke();
        }

        public void SetFreeSpinsCount(int count)
        {
            if (_fsCountTextNode != null)
            {
                _fsCountTextNode.TextRenderer.Text = count.ToString();
            }
        }

        public void Default()
        {
            // Posted without awaiting, which suits a reset before ShowAsync.
            _sceneObject.PostStateMachineEvent("default");
        }

        public Task ShowAsync(CancellationToken token)
        {
            // The caller's token is given both to the state machine call and to WithCancellation.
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
            if (_startButton != null)
            {
                // Detaching before base disposal keeps a late click from invoking handlers on a
                // disposed popup.
                _startButton.Clicked -= OnStartButtonPressed;
            }
            base.Dispose(disposing);
        }
    }
}
