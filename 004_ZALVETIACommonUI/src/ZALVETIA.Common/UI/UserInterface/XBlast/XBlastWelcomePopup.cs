/*
 * Shows a one-screen welcome popup. InitializeComponents resolves a chain of nodes by id, each
 * lookup under the node found just before it, ending at the close button's text node. Callers then
 * add the welcome image to the info container and set the close button's label, and CloseBtn_Up
 * sends the up event to that button.
 */
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.XBlast
{
    [SceneResource("XBlast/XBlastWelcome/screen.object", AsyncStates.NotAsync)]
    public class XBlastWelcomePopup : ZALVETIA.Common.UI.UserInterface.Popups.PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
        }

        protected ControlNode _smallWinPopup;

        protected ContainerNode _welcomeInfo;
        protected ButtonNode _closeBtn;
        protected ContainerNode _goBlastTxt;
        protected BitmapTextNode _txt;

        public XBlastWelcomePopup(ContainerNode node) : base(node)
        {
        }

        public void SetWelcomeInfo(WebImageNode welcomeScreenImage)
        {
            // Adds the image as a child on each call, so calling twice places two images in the
            // container.
            _welcomeInfo.AddChild(welcomeScreenImage);
        }

        public void SetCloseButtonText(string closeButtonText)
        {
            // Needs InitializeComponents to have run, since _txt stays null until then.
            _txt.TextRenderer.Text = closeButtonText;
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found on the line before, so a renamed or moved
            // node in the scene breaks every lookup after it.
            _smallWinPopup = _sceneObject.FindById<ControlNode>("SmallWinPopup");
            _welcomeInfo = _smallWinPopup.FindById<ContainerNode>("welcomeInfo");
            _closeBtn = _smallWinPopup.FindById<ButtonNode>("CloseBtn");
            _goBlastTxt = _closeBtn.FindById<ContainerNode>("goBlastTxt");
            _txt = _goBlastTxt.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
