/*
 * Binds the game room main popup scene: InitializeComponents looks up child nodes by id, and
 * OnInitialize, which uses those fields, hands the top-panel nodes to a GameRoomTopPanelUiControl
 * that callers reach through GetTopPanelUiControl. Timer text is written in two modes: a rounded
 * day count, or hours, minutes and seconds. Each mode first switches the timerStates state machine
 * and then fills in the text nodes. Other methods send named events to the state machines of
 * individual nodes. Showing and hiding the challenges2 toaster can also be awaited with a
 * cancellation token.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using Monosyne.Ext;


namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    [SceneResource("GameRoom/mainUI/scene.object")]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Generated file")]
    [SuppressMessage("ReSharper", "ConvertToAutoProperty")]
    public class GameRoomMainSceneUiControl : PopupV3Layout<bool>
    {

        #region States

        /// <summary>
        /// These strings match the event names the switching methods send, but those methods use
        /// their own literals, so editing a value here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Anim = "anim";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Hidden = "hidden";
            public const string ShowDays = "showDays";
            public const string ShowHours = "showHours";
            public const string Up = "up";
            public const string UpDis = "up_dis";
            public const string Default = "default";
            public const string Animation = "animation";
        }
        #endregion

        #region Fields

        protected ControlNode _contentHolder;
        protected ControlNode _topPanel;
        protected ControlNode _challenges2;
        protected ControlNode _timerStates;
        protected ButtonNode _infoButton;
        protected ButtonNode _btnClose;
        protected ButtonNode _tokenPPBtn;
        protected BitmapTextNode _tokenAmount;
        protected RenderStatesNode _buyTokenTooltipHolder;
        protected BitmapTextNode _coinsAmount;
        protected ControlNode _coinsFlyingAnim;
        protected LinearLayoutGroupNode _challenges2Holder;
        protected BitmapTextNode _timerNumbers;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        /// <summary>
        /// Null until OnInitialize runs, which is why OnNavigateBack reaches it through a
        /// null-conditional call.
        /// </summary>
        private GameRoomTopPanelUiControl _topPanelUiControl;

        #endregion

        #region Properties

        public ControlNode ContentHolder
        {
            get { return _contentHolder; }
        }

        public RenderStatesNode BuyTokenTooltipHolder
        {
            get { return _buyTokenTooltipHolder; }
        }

        public LinearLayoutGroupNode Challenges2Holder
        {
            get { return _challenges2Holder; }
        }
        #endregion

        #region Ctor

        public GameRoomMainSceneUiControl(ContainerNode node) : base(node)
        {
        }

        #endregion

        #region SceneObject
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The nodes must already be found by InitializeComponents, or the top panel control
            // would hold nulls; _btnClose becomes its close button and _tokenPPBtn its store
            // button.
            _topPanelUiControl = new GameRoomTopPanelUiControl(_tokenAmount, _coinsAmount, _infoButton, _btnClose, _tokenPPBtn, _coinsFlyingAnim, _topPanel);
        }
        
        public GameRoomTopPanelUiControl GetTopPanelUiControl()
        {
            return _topPanelUiControl;
        }

        /// <summary>
        /// Forwards back navigation to the top panel, whose NavigatedBack event runs every
        /// CloseButtonClicked subscriber, and returns true even when the top panel control is not
        /// yet created.
        /// </summary>
        public override bool OnNavigateBack()
        {
            _topPanelUiControl?.OnNavigatedBack();
            return true;
        }

        /// <summary>
        /// Switches the timer to its days layout before writing the text, so the days text and the
        /// hours, minutes and seconds text are not shown together.
        /// </summary>
        public void UpdateDays(TimeSpan timeLeft)
        {
            TimerStates_ShowDays();
            SetDaysOnlyTimeLeft(timeLeft);
        }
        
        public void UpdateHours(TimeSpan timeLeft)
        {
            TimerStates_ShowHours();
            SetFullFormatTimeLeft(timeLeft);
        }
        
        private void SetFullFormatTimeLeft(TimeSpan timeSpan)
        {
            // Hours come from TotalHours truncated, so days fold into the hour count: 1 day 2 h 5
            // m 9 s gives TotalHours 26.08 and shows "26", "05", "09"; D2 only pads, so 100 hours
            // or more shows three digits.
            _hours.TextRenderer.Text = $"{(int)timeSpan.TotalHours:D2}";
            _minutes.TextRenderer.Text = $"{timeSpan.Minutes:D2}";
            _seconds.TextRenderer.Text = $"{timeSpan.Seconds:D2}";
        }

        private void SetDaysOnlyTimeLeft(TimeSpan timeSpan)
        {
            // Math.Round uses banker's rounding by default: 2 days 13 hours (2.54) shows "3 DAYS",
            // while exactly 2.5 days shows "2 DAYS".
            _timerNumbers.TextRenderer.Text = $"{(int)Math.Round(timeSpan.TotalDays)} DAYS";
        }

        /// <summary>
        /// Sends the same "show" event as Challenges2_Show, but as a task the caller can await and
        /// cancel with the token.
        /// </summary>
        public Task ShowDqToasterAsync(CancellationToken token)
        {
            return _challenges2.PostStateMachineEventAsync("show", token);
        }

        public Task HideDqToasterAsync(CancellationToken token)
        {
            return _challenges2.PostStateMachineEventAsync("hide", token);
        }


        #endregion

        #region State switching

        /// <summary>
        /// Each of these sends its event synchronously and returns without waiting for any
        /// transition to finish.
        /// </summary>
        public void TopPanel_Anim()
        {
            _topPanel.StateMachine.SendEvent("anim");
        }

        public void TopPanel_Show()
        {
            _topPanel.StateMachine.SendEvent("show");
        }

        public void TopPanel_Hide()
        {
            _topPanel.StateMachine.SendEvent("hide");
        }

        public void TopPanel_Hidden()
        {
            _topPanel.StateMachine.SendEvent("hidden");
        }

        public void Challenges2_Hide()
        {
            _challenges2.StateMachine.SendEvent("hide");
        }
        
        public void Challenges2_Show()
        {
            _challenges2.StateMachine.SendEvent("show");
        }

        public void TimerStates_Hide()
        {
            _timerStates.StateMachine.SendEvent("hide");
        }

        public void TimerStates_ShowDays()
        {
            _timerStates.StateMachine.SendEvent("showDays");
        }

        public void TimerStates_ShowHours()
        {
            _timerStates.StateMachine.SendEvent("showHours");
        }

        public void InfoButton_Up()
        {
            _infoButton.StateMachine.SendEvent("up");
        }

        public void BtnClose_Up()
        {
            _btnClose.StateMachine.SendEvent("up");
        }

        public void TokenPPBtn_Up()
        {
            _tokenPPBtn.StateMachine.SendEvent("up");
        }

        public void TokenPPBtn_UpDis()
        {
            _tokenPPBtn.StateMachine.SendEvent("up_dis");
        }
        
        public void CoinsFlyingAnim_Default()
        {
            _coinsFlyingAnim.StateMachine.SendEvent("default");
        }

        public void CoinsFlyingAnim_Animation()
        {
            _coinsFlyingAnim.StateMachine.SendEvent("animation");
        }

        #endregion
        
        #region Node discovery

        /// <summary>
        /// The order matters, because children are searched under parents assigned earlier: top
        /// panel parts under _topPanel, the holder under _challenges2, and the timer texts under
        /// _timerStates. The base call comes after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _contentHolder = _sceneObject.FindById<ControlNode>("contentHolder");
            _topPanel = _sceneObject.FindById<ControlNode>("topPanel");
            _challenges2 = _topPanel.FindById<ControlNode>("challenges2");
            _timerStates = _topPanel.FindById<ControlNode>("timerStates");
            _infoButton = _topPanel.FindById<ButtonNode>("infoButton");
            _btnClose = _topPanel.FindById<ButtonNode>("btnClose");
            _tokenPPBtn = _topPanel.FindById<ButtonNode>("tokenPPBtn");
            _tokenAmount = _topPanel.FindById<BitmapTextNode>("tokenAmount");
            _buyTokenTooltipHolder = _topPanel.FindById<RenderStatesNode>("buyTokenTooltipHolder");
            _coinsAmount = _topPanel.FindById<BitmapTextNode>("coinsAmount");
            _coinsFlyingAnim = _topPanel.FindById<ControlNode>("coinsFlyingAnim");
            _challenges2Holder = _challenges2.FindById<LinearLayoutGroupNode>("challenges2Holder");
            _timerNumbers = _timerStates.FindById<BitmapTextNode>("timerNumbers");
            _seconds = _timerStates.FindById<BitmapTextNode>("seconds");
            _minutes = _timerStates.FindById<BitmapTextNode>("minutes");
            _hours = _timerStates.FindById<BitmapTextNode>("hours");
            base.InitializeComponents();
        }

        #endregion
    }
}
