/*
 * Inbox scroll item for a scratch-card win. It shows a title, a message, an optional image, a
 * collect button and a remaining-time display. SetRemainingTime starts a CountdownWrapper on the
 * game frame pulse that feeds RenderTime. RenderTime shows either hours, minutes and seconds, or a
 * whole number of days, by switching the daysAndTime state machine. SetCollectedState disables the
 * button and stops the countdown. Clicking collect raises OnClaimButtonClicked with the current
 * Strategy. Dispose releases the countdown and the injected image helper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Images;
using ZALVETIA.Common.UI.Model.Inbox;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Timer;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.Inbox.InboxUiControls
{
    [DynamicSceneResource("{UserInbox}/InboxPopup/winnerScratchCard.object", AsyncStates.FullyLoaded)]
    [NotUniquePerMoment(10)]
    public class WinnerScratchCardInboxUiControl : ScrollItemUiControl, IInboxUiControl, ITimedUiControl
    {
        /// <summary>
        /// The injected helper is disposed in Dispose, so this control takes ownership of the
        /// instance passed to the constructor.
        /// </summary>
        private readonly ILoadImageHelperV2 _loadImageHelper;
        private CountdownWrapper _countDownWrapper;
        public static class States
        {
            public const string Time = "time";
            public const string Days = "days";
            public const string Up = "up";
            public const string Disabled = "disabled";
        }

        protected ControlNode _root;
        protected ControlNode _placeholderIcon;
        protected ControlNode _daysAndTime;
        protected ButtonNode _collectBtn;
        protected BitmapTextNode _message;
        protected BitmapTextNode _title;
        protected ContainerNode _time;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        protected BitmapTextNode _days;

        public event Action<IInboxItemHandlingStrategy> OnClaimButtonClicked;
        public IInboxItemHandlingStrategy Strategy { get; set; }

        public WinnerScratchCardInboxUiControl(ContainerNode root, ILoadImageHelperV2 loadImageHelper) : base(root)
        {
            _loadImageHelper = loadImageHelper;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // Strategy is read at click time, so assigning it after initialization still reaches
            // subscribers.
            _collectBtn.Clicked += () => OnClaimButtonClicked?.Invoke(Strategy);
        }

        public void SetTitle(string name)
        {
            _title.TextLineRenderer.Text = name;
        }

        public void SetMessage(string message)
        {
            _message.TextLineRenderer.Text = message;
        }

        /// <summary>
        /// A null or empty URL returns an already completed task and leaves the placeholder icon
        /// unchanged. Otherwise the load goes through the helper with CancellationToken.None, so
        /// this call cannot cancel it.
        /// </summary>
        public Task SetImageAsync(string imageUrl)
        {
            if (string.IsNullOrEmpty(imageUrl))
            {
                return Task.CompletedTask;
            }
            
            return _loadImageHelper.LoadImageAsync(_placeholderIcon, imageUrl, CancellationToken.None, true);
        }

        /// <summary>
        /// Marking the card collected also stops the countdown. Passing false only re-enables the
        /// button; it does not restart the timer, so callers must call SetRemainingTime again for
        /// that.
        /// </summary>
        public void SetCollectedState(bool collected)
        {
            if (collected)
            {
                CollectBtn_Disabled();
                _countDownWrapper?.Dispose();
            }
            else
            {
                CollectBtn_Up();
            }
        }

        /// <summary>
        /// The time is compared with DateTime.UtcNow, so it must be UTC. Unlike the store coupon,
        /// no completion callback is passed, so reaching zero does not change the button.
        /// </summary>
        public void SetRemainingTime(DateTime time)
        {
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
            // Up to and including one day shows a clock, otherwise a day count. For exactly 1 day,
            // TotalHours is 24 and Math.Floor gives "24", with minutes and seconds "00". For 2
            // hours 5 minutes 7 seconds, it shows "02", "05", "07".
            if (time.TotalDays <= 1)
            {
                DaysAndTime_Time();
                
                _hours.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
                _minutes.TextRenderer.Text = $"{time.Minutes:00}";
                _seconds.TextRenderer.Text = $"{time.Seconds:00}";
            }
            else
            {
                DaysAndTime_Days();
                
                // Math.Round uses banker's rounding by default, so 1.4 days shows "1", 2.6 shows
                // "3", and 2.5 shows "2".
                _days.TextRenderer.Text = $"{Math.Round(time.TotalDays)}";
            }
        }

        /// <summary>
        /// Both the countdown and the image helper are disposed only when disposing is true; the
        /// strategy is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _countDownWrapper?.Dispose();
                _loadImageHelper.Dispose();
            }
            
            base.Dispose(disposing);
        }
        public void DaysAndTime_Time () { _daysAndTime.StateMachine.SendEvent("time"); }
        
        public void DaysAndTime_Days () { _daysAndTime.StateMachine.SendEvent("days"); }
        
        public void CollectBtn_Up () { _collectBtn.StateMachine.SendEvent("up"); }
        
        public void CollectBtn_Disabled () { _collectBtn.StateMachine.SendEvent("disabled"); }
        
        /// <summary>
        /// The hour, minute, second and day text nodes are all searched inside the time container,
        /// so it must be resolved from daysAndTime first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _root = _sceneObject.FindById<ControlNode>("root");
            _placeholderIcon = _root.FindById<ControlNode>("placeholderIcon");
            _daysAndTime = _root.FindById<ControlNode>("daysAndTime");
            _collectBtn = _root.FindById<ButtonNode>("collectBtn");
            _message = _root.FindById<BitmapTextNode>("message");
            _title = _root.FindById<BitmapTextNode>("title");
            _time = _daysAndTime.FindById<ContainerNode>("time");
            _seconds = _time.FindById<BitmapTextNode>("seconds");
            _minutes = _time.FindById<BitmapTextNode>("minutes");
            _hours = _time.FindById<BitmapTextNode>("hours");
            _days = _time.FindById<BitmapTextNode>("days");
            base.InitializeComponents();
        }
    }
}
