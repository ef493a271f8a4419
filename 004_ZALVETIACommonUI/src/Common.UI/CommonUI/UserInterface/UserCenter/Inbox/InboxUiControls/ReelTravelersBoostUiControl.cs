/*
 * Shows an inbox row with a countdown. SetRemainingTime takes a UTC deadline and either renders
 * zero at once or hands RenderTime to a CountdownWrapper built on Game.FramePulse. RenderTime then
 * picks the "time" or "days" state of the daysAndTime node and fills its text nodes. The control
 * holds at most one wrapper, and a new deadline, SetCollectButtonState or Dispose each release the
 * current one. The claim button is wired in OnInitialize and unwired on its first click, which
 * raises OnClaimClicked with the current Strategy.
 */
using ZALVETIA.Common.UI.Model.Inbox;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using Slots.Common.Timer;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [NotUniquePerMoment(10)]
    [DynamicSceneResource("{UserInbox}/TabContentPane/reelTravelers.object")]
    public class ReelTravelersBoostUiControl : Slots.Common.Scene.ScrollItemUiControl, IReelTravelersBoostUiControl
    {
        #region FSM STATES

        /// <summary>
        /// These strings match the ones the bindings at the end of the class send, but the bindings
        /// use literals, so editing a constant here changes nothing they send.
        /// </summary>
        public static class States
        {
            public const string Up = "up";
            public const string Time = "time";
            public const string Days = "days";
        }


        #endregion

        #region CONTROLS

        protected ControlNode _root;
        protected ControlNode _content;
        protected ButtonNode _reelTravelersBTN;
        protected ControlNode _daysAndTime;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _days;

        /// <summary>
        /// Each lookup searches inside the node found just before it, so root, content and
        /// daysAndTime must be assigned in this order before their children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _content = _root.FindById<ControlNode>("content");
            _reelTravelersBTN = _content.FindById<ButtonNode>("reelTravelersBTN");
            _daysAndTime = _content.FindById<ControlNode>("daysAndTime");
            _seconds = _daysAndTime.FindById<BitmapTextNode>("seconds");
            _minutes = _daysAndTime.FindById<BitmapTextNode>("minutes");
            _hours = _daysAndTime.FindById<BitmapTextNode>("hours");
            _days = _daysAndTime.FindById<BitmapTextNode>("days");
            
            base.InitializeComponents();
        }

        /// <summary>
        /// Null until the first future deadline; SetRemainingTime disposes and replaces it, so only
        /// the newest wrapper is held.
        /// </summary>
        private CountdownWrapper _countDownWrapper;

        #endregion

        #region PROPERTIES
        
        public IInboxItemHandlingStrategy Strategy { get; set; }

        #endregion

        #region EVENT HANDLERS
        
        public event Action<IInboxItemHandlingStrategy> OnClaimClicked;

        #endregion

        #region CONSTRUCTORS

        public ReelTravelersBoostUiControl(ContainerNode root) : base(root)
        {
        }

        #endregion

        #region METHODS

        protected override void OnInitialize()
        {
            base.OnInitialize();

            SubscribeButton();
        }

        /// <summary>
        /// Only stops the countdown: the time text keeps the last value rendered and the button's
        /// state is not touched.
        /// </summary>
        public void SetCollectButtonState()
        {
            _countDownWrapper?.Dispose();
        }

        #region EVENTS HANDLING

        /// <summary>
        /// Unsubscribing first means later clicks raise nothing until SubscribeButton is called
        /// again.
        /// </summary>
        private void OnCollectButtonClicked()
        {
            UnSubscribeButton();
            
            OnClaimClicked?.Invoke(Strategy);
        }

        #endregion

        #region SUBSCRIBE\UNSUBSCRIBE

        /// <summary>
        /// Each call attaches one more handler, so calling it twice without UnSubscribeButton makes
        /// one click raise OnClaimClicked twice.
        /// </summary>
        public void SubscribeButton()
        {
            _reelTravelersBTN.Clicked += OnCollectButtonClicked;
        }

        public void UnSubscribeButton()
        {
            _reelTravelersBTN.Clicked -= OnCollectButtonClicked;
        }
        #endregion

        public void SetRemainingTime(DateTime time)
        {
            // The deadline is compared with DateTime.UtcNow, so it must be given in UTC. A
            // deadline now or earlier disposes any countdown and renders zero, which shows 00, 00,
            // 00 through the time state.
            if (time <= DateTime.UtcNow)
            {
                _countDownWrapper?.Dispose();
                RenderTime(TimeSpan.Zero);
                return;
            }

            _countDownWrapper?.Dispose();
            _countDownWrapper = new CountdownWrapper(Game.FramePulse);
            _countDownWrapper.Initialize(RenderTime, time, null);
        }

        private void RenderTime(TimeSpan time)
        {
            // Up to one whole day the hours shown are the floored total hours, not the hours part.
            // Exactly 1 day gives "24", and 3h 5m 9s gives "03", "05", "09".
            if (time.TotalDays <= 1)
            {
                DaysAndTime_Time();
                _hours.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
                _minutes.TextRenderer.Text = $"{time.Minutes:00}";
                _seconds.TextRenderer.Text = $"{time.Seconds:00}";
                
                return;
            }

            // Above one day only a rounded day count shows. Math.Round uses banker's rounding, so
            // 1.6 days gives "2" and 2.5 days also gives "2".
            DaysAndTime_Days();
            _days.TextRenderer.Text = $"{Math.Round(time.TotalDays)}";
        }

        /// <summary>
        /// The wrapper is released only on explicit disposal; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _countDownWrapper?.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #endregion

        #region FSM BINDINGS

		public void ReelTravelersBTN_Up()
		{
			_reelTravelersBTN.StateMachine.SendEvent("up");
		}

		public void DaysAndTime_Time()
		{
			_daysAndTime.StateMachine.SendEvent("time");
		}

		public void DaysAndTime_Days()
		{
			_daysAndTime.StateMachine.SendEvent("days");
		}

		#endregion
    }
}
