/*
 * Base class for separate end-of-free-spins popups whose caller drives every phase. It looks up an
 * optional back button and optional win and spin-count text nodes, and any of them may be missing.
 * The popup never closes itself: a back-button press only raises CloseButtonPressed. ShowAsync,
 * IdleAsync and HideAsync post "show", "idle" and "hide" and return awaitable tasks tied to the
 * caller's token.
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

    public class EndFreeSpinsPopupBase : PopupV3Layout<Unit>
    {
        private ButtonNode _backButton;
        private AbstractTextRendererNode _totalWinTextNode;
        private AbstractTextRendererNode _fsCountTextNode;

        public event Action CloseButtonPressed;

        public EndFreeSpinsPopupBase(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _backButton = _sceneObject.FindById<ButtonNode>("back_button");
            _totalWinTextNode = _sceneObject.FindById<AbstractTextRendererNode>("total_win_text");
            _fsCountTextNode = _sceneObject.FindById<AbstractTextRendererNode>("spin_count_text");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Each node is optional, so every use of one is guarded against null.
            if (_backButton != null)
            {
                _backButton.Clicked += OnCloseButtonPressed;
            }
        }

        private void OnCloseButtonPressed()
        {
            // Nothing happens if no handler is attached.
            CloseButtonPressed?.Invoke();
        }

        public void SetFreeSpinCount(int count)
        {
            if (_fsCountTextNode != null)
            {
                _fsCountTextNode.TextRenderer.Text = count.ToString();
            }
        }

        public void SetWinField(string winAmountText)
        {
            if (_totalWinTextNode != null)
            {
                _totalWinTextNode.TextRenderer.Text = winAmountText;
            }
        }

        public void Default()
        {
            // This posts without awaiting the transition, so it suits resetting the popup before
            // ShowAsync.
            _sceneObject.PostStateMachineEvent("default");
        }

        public Task ShowAsync(CancellationToken token)
        {
            // The same token is passed to the state machine and to WithCancellation.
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
            // Unsubscribing before base disposal stops a later click from reaching a disposed
            // popup.
            if (_backButton != null)
            {
                _backButton.Clicked -= OnCloseButtonPressed;
            }
            base.Dispose(disposing);
        }
    }
}
