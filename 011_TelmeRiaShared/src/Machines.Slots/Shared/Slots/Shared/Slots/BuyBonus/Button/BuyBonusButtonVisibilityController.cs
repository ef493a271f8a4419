/*
 * Shows or hides the buy bonus button in two steps. It posts "show" or "hide" to a holder node
 * found by name in the slot scene, then tells the button controller to do the same. The holder is
 * looked up on first use, so the scene must exist by then.
 */
using System;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Shared.Slot.BuyBonus.Button
{
    public class BuyBonusButtonVisibilityController : IBuyBonusButtonVisibilityController
    {
        private readonly Lazy<ControlNode> _buyBonusHolder;
        private readonly BuyBonusButtonController _buttonController;

        public BuyBonusButtonVisibilityController(string holderName, ISlotSceneProvider slotSceneProvider,
            BuyBonusButtonController buttonController)
        {
            _buttonController = buttonController;
            _buyBonusHolder = new Lazy<ControlNode>(
                () => slotSceneProvider.SlotScene.FindById<ControlNode>(holderName)
            );
        }

        public void ShowButton()
        {
            _buyBonusHolder.Value.PostStateMachineEvent("show");
            _buttonController.Show();
        }

        public void HideButton()
        {
            _buyBonusHolder.Value.PostStateMachineEvent("hide");
            _buttonController.Hide();
        }
    }
}
