/*
 * Presents the maintenance error popup. It resolves the popup's nodes by id, accepts a character
 * image and a logo image from the caller, and closes when either the close button or the got-it
 * button is tapped. Its result type is Unit, so closing carries no choice back. The PopUp_,
 * GotItBtn_ and CloseBtn_ methods send the event names in States to the popup and button state
 * machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/MaintenancePopUp/sceneMain.object")]
    public class ReelTravelersErrorPopupUiControl : PopupV3Layout<Unit>
    {
        protected ControlNode _popUp;
        protected ButtonNode _gotItBtn;
        protected MultilineBitmapTextNode _bottomText;
        protected MultilineBitmapTextNode _middleText;
        protected MultilineBitmapTextNode _topText;
        protected ContainerNode _logo;
        protected ButtonNode _closeBtn;
        protected ContainerNode _rightImage;

        public ReelTravelersErrorPopupUiControl(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both buttons share the same Close handler, so either tap ends the popup in the same
            // way.
            _closeBtn.Clicked += Close;
            _gotItBtn.Clicked += Close;
        }

        /// <summary>
        /// Adds the node under rightImage. This method removes no earlier child, so a second call
        /// leaves both images attached.
        /// </summary>
        public void SetCharacterImage(WebImageNode imgNode)
        {
            _rightImage.AddChild(imgNode);
        }
        
        /// <summary>
        /// Works like SetCharacterImage, but places the image under the logo container.
        /// </summary>
        public void SetLogoImage(WebImageNode imgNode)
        {
            _logo.AddChild(imgNode);
        }
        
        public void PopUp_Default() => _popUp.StateMachine.SendEvent(States.Default);
        public void PopUp_Intro() => _popUp.StateMachine.SendEvent(States.Intro);
        public void PopUp_Outro() => _popUp.StateMachine.SendEvent(States.Outro);

        public void GotItBtn_Up() => _gotItBtn.StateMachine.SendEvent(States.Up);
        public void GotItBtn_Dis() => _gotItBtn.StateMachine.SendEvent(States.Dis);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtn_Dis() => _closeBtn.StateMachine.SendEvent(States.Dis);

        protected override void InitializeComponents()
        {
            // Every other node is searched beneath popUp, so popUp has to be resolved first.
            _popUp = _sceneObject.FindById<ControlNode>("popUp");
            _gotItBtn = _popUp.FindById<ButtonNode>("gotItBtn");
            _bottomText = _popUp.FindById<MultilineBitmapTextNode>("bottomText");
            _middleText = _popUp.FindById<MultilineBitmapTextNode>("middleText");
            _topText = _popUp.FindById<MultilineBitmapTextNode>("topText");
            _logo = _popUp.FindById<ContainerNode>("logo");
            _closeBtn = _popUp.FindById<ButtonNode>("closeBtn");
            _rightImage = _popUp.FindById<ContainerNode>("rightImage");

            base.InitializeComponents();
        }

        /// <summary>
        /// Default, Intro and Outro go to the popup's state machine; Up and Dis go to the two
        /// buttons.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Intro = "intro";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
