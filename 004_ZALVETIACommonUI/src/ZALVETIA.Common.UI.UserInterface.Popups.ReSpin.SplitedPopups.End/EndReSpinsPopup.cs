/*
 * Fills every total win text node of the end re-spins scene with the rounded-down win and posts
 * whatever state id the caller chooses. It closes the popup when its back button is clicked, and
 * the click subscription is removed again on dispose.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using ZALVETIA.Common.UserInterface.Popups;

namespace ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.End
{
    /// <summary>
    /// The popup that ends the re-spins: it shows the total win in the state it is given and closes on its back button.
    /// </summary>
    [SlotResource("slot/popups/endrespins/scene.object")]
    public class EndReSpinsPopup : PopupV3<Unit>
    {
        private ButtonNode _backButton;
        private IReadOnlyList<AbstractTextRendererNode> _totalWinTexts;

        public EndReSpinsPopup(ContainerNode node) : base(node)
        {
        }

        protected override void InitializeComponents()
        {
            _backButton = _sceneObject.FindById<ButtonNode>("back_button");
            // FindAllById collects every node with this id, so the win can appear in more than one
            // place; when none is found, Init writes nothing.
            _totalWinTexts = _sceneObject.FindAllById<AbstractTextRendererNode>("total_win_text");
            base.InitializeComponents();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Close is hooked directly, so a click closes the popup without raising an event of
            // its own.
            _backButton.Clicked += Close;
        }

        public void Init(double winAmount)
        {
            foreach (var totalWinText in _totalWinTexts)
            {
                // Floor drops the fraction before formatting, e.g. 1250.9 is formatted from 1250;
                // the value is worked out again for each node.
                totalWinText.TextRenderer.Text = System.Math.Floor(winAmount).ToCommaSeparatedString();
            }
        }

        public void SetState(string stateId)
        {
            _sceneObject.PostStateMachineEvent(stateId);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _backButton != null)
            {
                _backButton.Clicked -= Close;
            }

            base.Dispose(disposing);
        }
    }
}
