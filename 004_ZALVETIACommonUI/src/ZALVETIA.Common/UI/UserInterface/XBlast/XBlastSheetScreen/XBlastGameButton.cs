/*
 * Groups the scene nodes that make up one item on the blast sheet: its button, a cover image, a
 * win layout and a grand-win image, all fixed at construction. The setup callback stays a public
 * settable field. SetWaitingState returns the button to idle by sending the idle event to its
 * state machine.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.XBlast.XBlastSheetScreen
{
    public class XBlastGameButton
    {
        public ButtonNode Button { get; }
        public ContainerNode ItemCoverImage { get; }
        public AbstractLayoutGroupNode ItemWinImage { get; }
        public ContainerNode ItemGrandWinImage { get; }
        public Action SetUpState;

        public void SetWaitingState()
        {
            Button.StateMachine.SendEvent("idle");
        }

        public XBlastGameButton(ButtonNode button, ContainerNode itemCoverImage,
            AbstractLayoutGroupNode itemWinImage, ContainerNode itemGrandWinImage,
            Action setUpState)
        {
            Button = button;
            ItemCoverImage = itemCoverImage;
            ItemWinImage = itemWinImage;
            ItemGrandWinImage = itemGrandWinImage;
            SetUpState = setUpState;
        }
    }
}
