/*
 * A confirmation popup built from the change-bet scene resource, with ok and cancel buttons that
 * raise OnConfirmed or OnDeclined and then close the popup. InitializeComponents looks the buttons
 * up by id, and OnInitialize attaches the click handlers, so the buttons must already be assigned
 * when OnInitialize runs.
 */
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;
using System;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups;

namespace TelmeRia.Shared.Slot.Components.ChangeBet.Popup
{
    [SlotResource("slot/popups/change_bet/scene.object")]
    public class ChangeBetConfirmationPopup : PopupV3Layout<Unit>
    {
        private ButtonNode _confirmButton;
        private ButtonNode _declineButton;

        public event Action OnConfirmed;
        public event Action OnDeclined;

        public ChangeBetConfirmationPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _confirmButton.Clicked += () =>
            {
                // The event is raised before Close, so subscribers run while the popup is still
                // open.
                OnConfirmed?.Invoke();
                Close();
            };

            _declineButton.Clicked += () =>
            {
                OnDeclined?.Invoke();
                Close();
            };
        }

        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            _confirmButton = _sceneObject.FindById<ButtonNode>("ok_button");
            _declineButton = _sceneObject.FindById<ButtonNode>("cancel_button");
        }
    }
}
