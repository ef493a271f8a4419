/*
 * In-app video popup that reports a result when it closes. PostInitializeAsync stores whether the
 * action always counts as accepted and starts loading the video URL. Close waits one frame pass,
 * then builds the result: it counts as successful when the video was clicked or the flag is set.
 * The result carries play and replay seconds and the video duration converted from milliseconds.
 * Closed is raised with that result before the base popup closes. The close-button helpers send
 * fixed events to the scene's state machines.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer;
using ZALVETIA.Common.UserInterface.Popups.InApp;
using Monosyne;
using Monosyne.Extensions;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.UInput;
using Monosyne.Utils;
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.Navigation;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.InApp
{
    [SceneResource("Popups/Video/scene.object", AsyncStates.MasterUi)]
    public class VideoInAppPopup : VideoPopupBase<VideoContent, VideoInAppData>, IInAppPopup<VideoInAppData>
    {
        public static class States
        {
            public const string ShowState = "showState";

            public const string HideState = "hideState";

            public const string Up = "up";
        }

        /// <summary>
        /// When true, the closing result is successful even if the video was never clicked.
        /// </summary>
        private bool _alwaysAcceptAction;

        protected ControlNode _contentHolder;

        protected ControlNode _btnCloseStateMachine;

        protected ButtonNode _closeBtn;

        /// <summary>
        /// Both properties return constants: game sounds are always stopped and the fade-out value
        /// is always 0.85.
        /// </summary>
        public bool StopGameSounds
        {
            get
            {
                return true;
            }
        }

        public float FadeOut
        {
            get
            {
                return 0.85f;
            }
        }

        public event Action<InAppResult<VideoInAppData>> Closed;

        protected override ContainerNode ContentHolder
        {
            get
            {
                return _contentHolder;
            }
        }
        public VideoInAppPopup(ContainerNode node, IEventAggregator eventAggregator)
            : base(node, eventAggregator)
        {
        }
        public Task PostInitializeAsync(VideoUrl videoUrl, bool alwaysAcceptAction = false, CancellationToken cancellationToken = default)
        {
            _alwaysAcceptAction = alwaysAcceptAction;
            return VideoInAppContent.LoadVideoUrlAsync(videoUrl, 0, cancellationToken);
        }

        public override async void Close()
        {
            // The video state is read only after the next frame pass, not at the moment Close is
            // called.
            await Game.NextFrameActionPass;
            bool isSuccessfulClosed = VideoInAppContent.IsVideoClicked || _alwaysAcceptAction;
            // Subscribers receive the result before base.Close runs.
            Closed?.Invoke(new InAppResult<VideoInAppData>(isSuccessfulClosed,
                new VideoInAppData(VideoInAppContent.PlayLengthSeconds, VideoInAppContent.ReplayLengthSeconds, VideoHelper.ConvertMsToSeconds(VideoInAppContent.VideoDuration))));
            base.Close();
        }

        public void BtnCloseStateMachine_ShowState()
        {
                _btnCloseStateMachine.StateMachine.SendEvent("showState");
        }

        public void BtnCloseStateMachine_HideState()
        {
                _btnCloseStateMachine.StateMachine.SendEvent("hideState");
        }

        public void CloseBtn_Up()
        {
                _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _contentHolder = _sceneObject.FindById<ControlNode>("contentHolder");
            _btnCloseStateMachine = _sceneObject.FindById<ControlNode>("btnCloseStateMachine");
            // CloseBtn is searched only under btnCloseStateMachine. Base initialization runs last,
            // so ContentHolder already returns contentHolder if the base reads it.
            _closeBtn = _btnCloseStateMachine.FindById< ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
