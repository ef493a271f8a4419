/*
 * Drives a single end-of-free-spins popup whose page node plays "win", "lose" or custom states
 * through its state machine. InitializeComponents finds the page (the node with id "page", else
 * the first ControlNode), every back button in the scene, and the win and spin-count text nodes
 * under the page. OnInitialize then wires every back button to Close, so it relies on the
 * back-button list having been filled first. The setters write the same text into every matching
 * node. Each Show method awaits the posted state and then calls TryClose, which closes only when
 * no back button is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using Slots.Common.Utils.Machines;

namespace ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.MultipleStates.End
{
    [SlotResource("slot/popups/freespins/scene.object")]
    public class EndFreeSpinsPopup : EndFreeSpinsPopupBase
    {
        public EndFreeSpinsPopup(ContainerNode node) : base(node)
        {
        }
    }

    /// <summary>
    /// Shared logic behind EndFreeSpinsPopup, which only adds its scene resource path.
    /// </summary>
    public abstract class EndFreeSpinsPopupBase : PopupV3Layout<Unit>, IEndFreeSpinsPopup
    {
        private ControlNode _page;
        private IEnumerable<ButtonNode> _backButtonList;
        private IEnumerable<AbstractTextRendererNode> _totalWinText;
        private IEnumerable<AbstractTextRendererNode> _spinsLoseText;
        private IEnumerable<AbstractTextRendererNode> _spinsWinText;

        public override OrientationInPortrait OrientationInPortrait
        {
            get
            {
                return OrientationInPortrait.AlignCenter;
            }
        }

        [Obsolete("Will be removed after full step out from V2")]
        public GameComponent RootAsGameComponent
        {
            get
            {
                return Root;
            }
        }

        protected EndFreeSpinsPopupBase(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            Subscribe();
        }

        private void Subscribe()
        {
            // The foreach needs _backButtonList to be non-null, so InitializeComponents must run
            // before this.
            foreach (var backButton in _backButtonList)
            {
                backButton.Clicked += Close;
            }
        }

        public void SetFreeSpinCount(int count)
        {
            // The count goes into both the lose and win spin-count fields, so whichever state is
            // shown already holds the number.
            SetText(_spinsLoseText, count.ToString());
            SetText(_spinsWinText, count.ToString());
        }

        public void SetWinAmount(double amount)
        {
            // Positive amounts are floored before formatting, so 1234.9 is shown from 1234; zero
            // and negative amounts both show "0".
            SetText(_totalWinText, amount > 0d ? Math.Floor(amount).ToCommaSeparatedString() : "0");
        }

        private void SetText(IEnumerable<AbstractTextRendererNode> textsFields, string value)
        {
            // A null collection is skipped, and an empty one writes nothing.
            if (textsFields != null)
            {
                foreach (var textNode in textsFields)
                {
                    textNode.TextRenderer.Text = value;
                }
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await it; the popup closes itself once the
        /// state finishes, unless a back button is visible.
        /// </summary>
        public virtual async void ShowWinState()
        {
            await ShowStateAsync("win");
            TryClose();
        }

        public virtual async void ShowLoseState()
        {
            await ShowStateAsync("lose");
            TryClose();
        }

        protected Task ShowStateAsync(string stateId)
        {
            // Events go to the page node, not to the scene root, and use the popup's own
            // cancellation token.
            return _page.PostStateMachineEventAsync(stateId, _cancelationToken);
        }

        public async void ShowCustomState(string stateId)
        {
            _page.VerifyStateMachineState(stateId);
            await ShowStateAsync(stateId);
            TryClose();
        }

        protected void TryClose()
        {
            // With two back buttons where only one is hidden, All is false and the popup stays
            // open until the player presses the visible one.
            if (_backButtonList == null || _backButtonList.All(button => button.Hidden))
            {
                Close();
            }
        }

        protected override void InitializeComponents()
        {
            // If no node has the id "page", the first ControlNode found by type is used.
            _page = _sceneObject.FindById<ControlNode>("page") ?? _sceneObject.FindByType<ControlNode>().FirstOrDefault();
            // The back buttons are searched from the whole scene, while the text nodes below are
            // searched only under the page.
            _backButtonList = _sceneObject.FindAllById<ButtonNode>("back_button");
            _totalWinText = _page.FindAllById<AbstractTextRendererNode>("totalwin_text");
            _spinsLoseText = _page.FindAllById<AbstractTextRendererNode>("spinsLose_text");
            _spinsWinText = _page.FindAllById<AbstractTextRendererNode>("spinsWin_text");
        }
    }
}
