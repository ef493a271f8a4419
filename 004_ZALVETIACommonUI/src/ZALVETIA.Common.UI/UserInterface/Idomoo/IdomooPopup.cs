/*
 * Popup that shows either video content or a landing-page image and returns a bool result. It
 * hands _videoContentHolder to the base video popup as its ContentHolder. It switches among the
 * video, image and fail views by sending events to the ViewState machine. It closes with true when
 * the image, which is itself a button, is clicked. The close button's visibility has its own
 * machine, driven by the BtnCloseStateShow methods.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Models;

namespace ZALVETIA.Common.UI.UserInterface.Idomoo
{
    [SceneResource("Popups/Idomoo/scene.object")]
    public class IdomooPopup : VideoPopupBase<VideoContent, bool>
    {
        public static class States
        {
            public const string Video = "video";
            public const string Image = "image";
            public const string Fail = "fail";
            public const string Button = "Button";
            public const string HideState = "hideState";
            public const string ShowState = "showState";
            public const string Up = "up";
        }

        protected ControlNode _viewState;
        protected ContainerNode _videoContentHolder;
        protected ButtonNode _imageContentHolder;
        protected ContainerNode _failPopup;
        protected ControlNode _btnCloseStateShow;
        protected BitmapTextNode _text;
        protected ButtonNode _closeBtn;
        /// <summary>
        /// Overrides the base ContentHolder with the video holder under ViewState, not the image
        /// holder.
        /// </summary>
        protected override ContainerNode ContentHolder => _videoContentHolder;

        public IdomooPopup(ContainerNode node, IEventAggregator eventAggregator) :
            base(node, eventAggregator)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Clicking the landing image ends the popup with a true result.
            _imageContentHolder.Clicked += () => Close(true);
        }

        /// <summary>
        /// Left empty, so this popup adds no work of its own when content closes.
        /// </summary>
        protected override void OnContentClose()
        {
        }

        public void SetLandingPageView(WebImageNode webImageNode)
        {
            // Existing children are cleared first, so repeated calls keep only the latest image.
            _imageContentHolder.RemoveAllChildren();
            _imageContentHolder.AddChild(webImageNode);
        }

        public void ShowLandingPage()
        {
            // Only switches the view; it shows whatever image SetLandingPageView placed last.
            ViewState_Image();
        }

        public override bool OnNavigateBack()
        {
            // Returns true for every back request, whatever the current view.
            return true;
        }

        public void ViewState_Video()
        {
            _viewState.StateMachine.SendEvent(States.Video);
        }

        public void ViewState_Image()
        {
            _viewState.StateMachine.SendEvent(States.Image);
        }

        public void ViewState_Fail()
        {
            _viewState.StateMachine.SendEvent(States.Fail);
        }

        public void ImageContentHolder_Button()
        {
            _imageContentHolder.StateMachine.SendEvent(States.Button);
        }

        public void BtnCloseStateShow_HideState()
        {
            _btnCloseStateShow.StateMachine.SendEvent(States.HideState);
        }

        public void BtnCloseStateShow_ShowState()
        {
            _btnCloseStateShow.StateMachine.SendEvent(States.ShowState);
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _viewState = _sceneObject.FindById<ControlNode>("ViewState");
            _videoContentHolder = _viewState.FindById<ContainerNode>("videoContentHolder");
            _imageContentHolder = _viewState.FindById<ButtonNode>("imageContentHolder");
            // The fail text node is searched inside FailPopup and the close button inside
            // btnCloseStateShow, so those two lookups must stay after their parents' lookups.
            _failPopup = _viewState.FindById<ContainerNode>("FailPopup");
            _btnCloseStateShow = _viewState.FindById<ControlNode>("btnCloseStateShow");
            _text = _failPopup.FindById<BitmapTextNode>("Text");
            _closeBtn = _btnCloseStateShow.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
