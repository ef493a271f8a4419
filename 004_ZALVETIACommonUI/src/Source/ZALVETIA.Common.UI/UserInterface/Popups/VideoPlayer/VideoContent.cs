/*
 * Hosts a video view inside a scene popup. LoadVideoUrlAsync stores the URL and delay, asks the
 * injected factory for a view, sizes the view to the placeholder, subscribes to its events and
 * sets up the overlay controls for the current mode. SetMode must be called before that load,
 * because the wiring reads the mode only once. InitializeComponents must already have found the
 * scene nodes. LoadAsync then fits the frame and starts playback, while the end, failure and timer
 * events drive the overlay controls through their state machines, and failures or, in some modes,
 * a tap on the video raise OnClose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.VideoStreaming;
using Monosyne;
using Monosyne.Ext;
using Events = Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.LobbyService.InApp;
using Slots.Common.DeviceInfo;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Popups.VideoPlayer
{
    [SceneResource("Popups/Video/videoContent.object")]
    public class VideoContent : UiControl
    {
        protected readonly Game Game;
        protected readonly IWebLoader WebLoader;
        protected readonly UserSettings UserSettings;
        /// <summary>
        /// Kept between LoadVideoUrlAsync and GetVideoViewAsync, which passes it and the delay to
        /// the factory.
        /// </summary>
        private VideoUrl _url;
        private int _videoInitDelay;
        /// <summary>
        /// Null until the factory returns a view; the properties near the end of the class fall
        /// back to 0 or false while it is null.
        /// </summary>
        private IVideoView _videoContent;
        private readonly IVideoViewFactory _videoViewFactory;
        private VideoPlayerMode _videoPlayerMode;
        
        protected ControlNode _videoStates;
        protected ControlNode _uiControls;
        protected ControlNode _timerStates;
        protected WidgetNode _videoPlaceholderShort;
        protected ControlNode _playChbxStates;
        protected CheckBoxNode _soundChbx;
        protected ButtonNode _replayBtn;
        protected ButtonNode _shareBtn;
        protected ControlNode _skipPlaceholder;
        protected MultilineBitmapTextNode _minutes;
        protected MultilineBitmapTextNode _seconds;
        protected CheckBoxNode _playChbx;
        
        /// <summary>
        /// Raised by HandleClose, which runs on a load failure and, in the modes wired in
        /// InitializePlayerAsync, on a tap on the video.
        /// </summary>
        public event Action OnClose;

        /// <summary>
        /// Set only by a tap on the video placeholder, just before OnClose is raised; nothing here
        /// resets it.
        /// </summary>
        public bool IsVideoClicked { get; private set; } = false;
   
        public VideoContent(AbstractNode rootNode, Game game, IWebLoader webLoader, UserSettings userSettings, IVideoViewFactory videoViewFactory) : base(rootNode)
        {
            Game = game;
            WebLoader = webLoader;
            UserSettings = userSettings;
            _videoViewFactory = videoViewFactory;
        }

        /// <summary>
        /// Outside Autoloop the replay button is hidden and the play and sound checkboxes become
        /// touchable again before the view restarts; in Autoloop the overlay controls are off, so
        /// they are left alone. Requires a view to have been created.
        /// </summary>
        public Task ReplayVideoAsync()
        {
            if (_videoPlayerMode != VideoPlayerMode.Autoloop)
            {
                ReplayButtonShow(false);
            }
            return _videoContent.ReplayVideoAsync();
        }

        public void PlayVideo()
        {
            _videoContent.PlayVideo();
        }
 
        public void PauseVideo()
        {
            _videoContent.PauseVideo();
        }

        /// <summary>
        /// Unlike PlayVideo and PauseVideo, this tolerates a missing view, and it returns the
        /// controls to their default state either way.
        /// </summary>
        public void StopVideo()
        {
            _videoContent?.StopVideo();
            ReplayButtonShow(false);
        }

        /// <summary>
        /// The delay is in milliseconds; 0 lets the factory look up the configured default for
        /// adaptive streams. The task completes once the view is created and wired, or with nothing
        /// wired when the factory returns null.
        /// </summary>
        public Task LoadVideoUrlAsync(VideoUrl url, int videoInitDelay = 0, CancellationToken cancellationToken = default)
        {
            _url = url;
            _videoInitDelay = videoInitDelay;

            return InitializePlayerAsync(cancellationToken);
        }

        public void SetMode(VideoPlayerMode videoPlayerMode)
        {
            _videoPlayerMode = videoPlayerMode;
        }

        /// <summary>
        /// Completes synchronously: true after fitting the frame and optionally starting playback,
        /// false when no view exists yet, for example because the factory returned null.
        /// </summary>
        public Task<bool> LoadAsync(bool playVideo = true, CancellationToken token = default)
        {
            if (_videoContent != null)
            {
                _videoContent.SetFrameBounds();

                if (playVideo)
                {
                    PlayVideo();
                }

                return Task.FromResult(true);
            }

            return Task.FromResult(false);
        }

        private async Task InitializePlayerAsync(CancellationToken cancellationToken)
        {
            _videoContent = await GetVideoViewAsync(cancellationToken);

            if (_videoContent != null)
            {
                _shareBtn.Visible = false;
                var videoPlaceholderShort = _videoPlaceholderShort;
                // The view takes the placeholder's bounds before Initialize, so it initializes at
                // the placeholder's size.
                _videoContent.Node.BoundingRect = videoPlaceholderShort.BoundingRect;
                _videoContent.Node.Initialize();

                _videoContent.OnVideoFailed += OnVideoFailed;
                _videoContent.OnVideoEnded += OnVideoEnded;
                _videoContent.OnVideoCorrupted += OnVideoCorrupted;
                _videoContent.OnTimerUpdated += OnTimerUpdated;
              
                videoPlaceholderShort.AddChild(_videoContent.Node);
                videoPlaceholderShort.Disabled = false;
                // The touch area covers the whole placeholder in its own coordinates, e.g. a 640
                // by 360 placeholder gets a rectangle at (0,0) sized 640 by 360.
                videoPlaceholderShort.TouchableArea =
                    new Rectangle(
                        0,
                        0,
                        videoPlaceholderShort.BoundingRect.Width,
                        videoPlaceholderShort.BoundingRect.Height);

                // Autoloop turns the overlay controls off; other modes start with sound enabled,
                // the timer shown and the replay button untouchable until playback ends.
                if (_videoPlayerMode == VideoPlayerMode.Autoloop)
                {
                    UiControls_Off();
                }
                else
                {
                    _soundChbx.WidgetState = WidgetState.Up;
                    _replayBtn.Clicked += ReplayBtnOnClicked;
                    _replayBtn.AcceptTouch = false;
                    TimerStates_On();
                }

                // Only in these three modes does a tap on the video close the popup; Default and
                // any other mode do not close on tap.
                if (_videoPlayerMode == VideoPlayerMode.UserAction ||
                    _videoPlayerMode == VideoPlayerMode.Autoloop || 
                    _videoPlayerMode == VideoPlayerMode.HideReplayBtn)
                {
                    videoPlaceholderShort.TouchEvent += (_, e) =>
                    {
                        // Only the Up event of the touch counts, so pressing alone does not close.
                        DelegateHelper.FilterEvent<Events.UpEvent>(e, () =>
                        {
                            IsVideoClicked = true;
                            HandleClose();
                        });
                    };
                }
                
                // Sound is enabled exactly when the checkbox reads Up, matching the Up state set
                // above for non-Autoloop modes.
                _soundChbx.Clicked += () =>
                {
                    _videoContent.EnableVideoSound(_soundChbx.WidgetState == WidgetState.Up);
                };
                // A checkbox reading Up pauses the video and any other state plays it.
                _playChbx.Clicked += () =>
                {
                    if (_playChbx.WidgetState == WidgetState.Up)
                    {
                        PauseVideo();
                    }
                    else
                    {
                        PlayVideo();
                    }
                };
            }
        }

        /// <summary>
        /// The duration is in milliseconds and only the minutes and seconds components are shown,
        /// e.g. 125000 ms gives 02 and 05; whole hours are dropped.
        /// </summary>
        private void OnTimerUpdated(long duration)
        {
            var time = TimeSpan.FromMilliseconds(duration);
            _minutes.ChangeText(time.ToString("mm"));
            _seconds.ChangeText(time.ToString("ss"));
        }

        protected Task<IVideoView> GetVideoViewAsync(CancellationToken cancellationToken)
        {
            return _videoViewFactory.CreateAsync(Game, UserSettings, _url, _videoInitDelay, WebLoader, cancellationToken);
        }

        /// <summary>
        /// Restarts the view directly without changing the overlay controls.
        /// </summary>
        protected virtual async void OnVideoCorrupted()
        {
            await _videoContent.ReplayVideoAsync();
        }

        /// <summary>
        /// Autoloop restarts playback and sends any error other than cancellation to OnVideoFailed,
        /// which closes; Default shows the replay button; HideReplayBtn and any other mode turn the
        /// play checkbox states off.
        /// </summary>
        protected virtual async void OnVideoEnded()
        {
            if (_videoPlayerMode == VideoPlayerMode.Autoloop)
            {
                try
                {
                    await ReplayVideoAsync();
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception e)
                {
                    OnVideoFailed(e.Message);
                }
            }
            else if (_videoPlayerMode == VideoPlayerMode.HideReplayBtn)
            {
                PlayChbxStates_Off();
            }
            else if (_videoPlayerMode == VideoPlayerMode.Default)
            {
                ShowReplay();
            }
            else
            {
                PlayChbxStates_Off();
            }
        }

        /// <summary>
        /// The error text is not used here; the base behaviour only closes.
        /// </summary>
        protected virtual void OnVideoFailed(string error)
        {
            HandleClose();
        }

        protected virtual void HandleClose()
        {
            OnClose?.Invoke();
        }

        /// <summary>
        /// Hides the replay button first so it stops accepting touches while the replay starts.
        /// </summary>
        private async void ReplayBtnOnClicked()
        {
            ReplayButtonShow(false);
            await _videoContent.ReplayVideoAsync();
        }

        /// <summary>
        /// Touch alternates between the replay button and the play and sound checkboxes: showing
        /// replay makes only the button touchable, and hiding it restores the checkboxes.
        /// </summary>
        private void ReplayButtonShow(bool enable)
        {
            if (enable)
            {
                UiControls_ToReplay();

            }
            else
            {
                UiControls_ToDefault();
            }
            _replayBtn.AcceptTouch = enable;
            _soundChbx.AcceptTouch = !enable;
            _playChbx.AcceptTouch = !enable;
        }

        protected virtual void ShowReplay()
        {
            ReplayButtonShow(true);
        }

        public float VideoDuration => _videoContent?.VideoDuration ?? 0;
        public int PlayLengthSeconds => _videoContent?.PlayLengthSeconds ?? 0;
        public int ReplayLengthSeconds => _videoContent?.ReplayLengthSeconds ?? 0;
        public bool IsVideoPlaying => _videoContent?.IsVideoPlaying ?? false;
        public bool Initialized => _videoContent?.Initialized ?? false;

        #region States

        /// <summary>
        /// These constants spell the same event names that the methods below pass as literals, so
        /// changing a constant alone does not change what is sent.
        /// </summary>
        public static class States
        {
            public const string ShareOn = "shareOn";
            public const string ShareOff = "shareOff";
            public const string Default = "default";
            public const string ToReplay = "to_replay";
            public const string ToDefault = "to_default";
            public const string Off = "off";
            public const string Transparent = "transparent";
            public const string Visible = "visible";
            public const string Up = "up";
            public const string On = "on"; 
        }

        public void UiControls_ShareOn()
        {
            _uiControls.StateMachine.SendEvent("shareOn");
        }

        public void UiControls_ShareOff()
        {
            _uiControls.StateMachine.SendEvent("shareOff");
        }

        public void UiControls_Default()
        {
            _uiControls.StateMachine.SendEvent("default");
        }

        public void UiControls_ToReplay()
        {
            _uiControls.StateMachine.SendEvent("to_replay");
        }

        public void UiControls_ToDefault()
        {
            _uiControls.StateMachine.SendEvent("to_default");
        }

        public void UiControls_Off()
        {
            _uiControls.StateMachine.SendEvent("off");
        }

        public void PlayChbxStates_Transparent()
        {
            _playChbxStates.StateMachine.SendEvent("transparent");
        }

        public void PlayChbxStates_Visible()
        {
            _playChbxStates.StateMachine.SendEvent("visible");
        }

        public void PlayChbxStates_Off()
        {
            _playChbxStates.StateMachine.SendEvent("off");
        }

        public void PlayChbx_Up()
        {
            _playChbx.StateMachine.SendEvent("up");
        }

        public void SoundChbx_Up()
        {
            _soundChbx.StateMachine.SendEvent("up");
        }

        public void ReplayBtn_Up()
        {
            _replayBtn.StateMachine.SendEvent("up");
        }

        public void ReplayBtn_Off()
        {
            _replayBtn.StateMachine.SendEvent("off");
        }

        public void ShareBtn_Up()
        {
            _shareBtn.StateMachine.SendEvent("up");
        }

        public void TimerStates_Off()
        {
            _timerStates.StateMachine.SendEvent("off");
        }

        public void TimerStates_On()
        {
            _timerStates.StateMachine.SendEvent("on");
        }

        #endregion

        /// <summary>
        /// Lookups are nested: the placeholder is searched under videoStates, the buttons and
        /// checkboxes under UiControls, the timer texts under timerStates and the play checkbox
        /// under PlayChbxStates, so each parent is found first. These fields must be set before
        /// LoadVideoUrlAsync wires the player.
        /// </summary>
        protected override void InitializeComponents()
        {
            _videoStates = _sceneObject.FindById<ControlNode>("videoStates");
            _uiControls = _sceneObject.FindById<ControlNode>("UiControls");
            _timerStates = _sceneObject.FindById<ControlNode>("timerStates");
            _videoPlaceholderShort = _videoStates.FindById<WidgetNode>("VideoPlaceholderShort");
            _playChbxStates = _uiControls.FindById<ControlNode>("PlayChbxStates");
            _soundChbx = _uiControls.FindById<CheckBoxNode>("SoundChbx");
            _replayBtn = _uiControls.FindById<ButtonNode>("ReplayBtn");
            _shareBtn = _uiControls.FindById<ButtonNode>("shareBtn");
            _skipPlaceholder = _uiControls.FindById<ControlNode>("skipPlaceholder");
            _minutes = _timerStates.FindById<MultilineBitmapTextNode>("minutes");
            _seconds = _timerStates.FindById<MultilineBitmapTextNode>("seconds");
            _playChbx = _playChbxStates.FindById<CheckBoxNode>("PlayChbx");
            base.InitializeComponents();
        }
    }
}
