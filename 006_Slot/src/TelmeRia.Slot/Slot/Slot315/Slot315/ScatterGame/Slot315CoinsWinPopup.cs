/*
 * Coin win popup built from the jackpot scene resource. InitializeComponents finds the total win
 * text and back button nodes, then posts "show" to the scene state machine. SetWinAmount writes
 * the floored amount, so it needs InitializeComponents to have run first.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using System;

namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public partial class Slot315CoinsWinPopup : PopupV3Layout<Unit>
    {
        private AbstractTextRendererNode _totalWinText;

        private ButtonNode _backButton;

        public Slot315CoinsWinPopup(ContainerNode node)
            : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            Subscribe();
        }

        public void SetWinAmount(double winAmount)
        {
            // The fraction is dropped before formatting, for example 1234.9 is shown as 1234 with
            // separators.
            _totalWinText.TextRenderer.Text = Math.Floor(winAmount).ToCommaSeparatedString();
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _totalWinText = _sceneObject.FindById<AbstractTextRendererNode>("totalwin_text");
            _backButton = _sceneObject.FindById<ButtonNode>("back_button");

            // Posted during component setup, so the show state starts as soon as the popup is
            // initialized.
            _sceneObject.PostStateMachineEvent("show");
        }
    }
}
