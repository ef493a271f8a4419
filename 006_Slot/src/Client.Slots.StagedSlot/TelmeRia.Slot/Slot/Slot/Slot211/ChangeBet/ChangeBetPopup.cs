/*
 * Modal popup loaded from the slot change-bet scene resource that yields a bool. The cancel button
 * closes it with false and the back button closes it with true; ChangeBetPopupController passes
 * that value on as its result.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot211.ChangeBet
{
    [SlotResource("slot/popups/change_bet/scene.object")]
    public class ChangeBetPopup : PopupV3Layout<bool>
    {
        private ButtonNode _cancelButton;
        private ButtonNode _backButton;

        public ChangeBetPopup(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The lookups run after base.OnInitialize, which is when _sceneObject is used here.
            _cancelButton = _sceneObject.FindById<ButtonNode>("cancel_button");
            _backButton = _sceneObject.FindById<ButtonNode>("back_button");
            _cancelButton.Clicked += () => Close(false);
            _backButton.Clicked += () => Close(true);
        }
    }
}
