/*
 * Drives a pass indicator built from a scene object: a button whose switch node shows either a
 * locked or an unlocked branch, and, in the unlocked branch, a countdown shown either as a day
 * count or as hours, minutes and seconds. InitializeComponents resolves every node by id, each
 * lookup searching inside a node found earlier, and OnInitialize relays clicks on the button
 * through SweetPassClicked. Callers pick the branch with SetIndicatorState and refresh the
 * countdown with UpdateTimer. Every visual change is a string event sent to a node's state
 * machine.
 */
using System;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet.GamePass
{
    [SceneResource("PetCommon/MainPage/sweetPass.object")]
    public class PetGamePassIndicatorUiControl : UiControl
    {
        /// <summary>
        /// Event names understood by the scene's state machines; the methods below send the same
        /// strings as literals, so editing a value here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Enable = "enable";
            public const string Disable = "disable";
            public const string Up = "up";
            public const string Locked = "locked";
            public const string Unlocked = "unlocked";
            public const string Anim = "anim";
            public const string Regular = "regular";
            public const string Glow = "glow";
            public const string UnlockAnim = "unlockAnim";
            public const string Hours = "hours";
            public const string Days = "days";
        }

        protected ControlNode _sweetPassStates;

        protected ButtonNode _sweetPassBtn;

        protected ControlNode _sweetPassSwitch;

        protected ControlNode _sweetPassLockedStates;

        protected ControlNode _sweetPassUnlockStates;

        protected SpriteNode _upgradeBtn;

        protected ContainerNode _timer;

        protected ControlNode _timerStates;

        protected BitmapTextNode _days;

        protected BitmapTextNode _timerss;

        protected BitmapTextNode _timerStatesss;

        protected BitmapTextNode _timermm;

        protected BitmapTextNode _timerStatesmm;

        protected BitmapTextNode _timerhh;

        protected BitmapTextNode _timerStateshh;

        /// <summary>
        /// Raised with no arguments whenever the pass button is clicked; the subscription is made
        /// in OnInitialize.
        /// </summary>
        public event Action SweetPassClicked;

        public PetGamePassIndicatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Chooses the display by whole days: a span of 2 days or more shows only the day count,
        /// anything shorter shows hours, minutes and seconds. For example, 1 day 5 h 7 min 9 s
        /// becomes 29, 07 and 09, while 2 days 23 h becomes "2 Days".
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            if (timeSpan.Days >= 2)
            {
                TimerStates_Days();
                _days.TextRenderer.Text = $"{timeSpan.Days} Days";
            }
            else
            {
                // The hours event is sent before the digits are written; the hh, mm and ss texts
                // written here are the ones under _timerStates.
                TimerStates_Hours();
                // Math.Floor of TotalHours keeps hours past 24 in this field instead of wrapping
                // them, and the 2-day threshold above caps the value at 47.
                _timerStateshh.TextRenderer.Text = $"{Math.Floor(timeSpan.TotalHours):00}";
                _timerStatesmm.TextRenderer.Text = $"{timeSpan.Minutes:00}";
                _timerStatesss.TextRenderer.Text = $"{timeSpan.Seconds:00}";
            }
        }

        /// <summary>
        /// Unlocked while endDateTime is later than the current UTC time, and locked otherwise,
        /// including an end exactly equal to now. DateTime comparison ignores Kind, so endDateTime
        /// is expected in UTC.
        /// </summary>
        public void SetIndicatorState(DateTime endDateTime)
        {
            if (endDateTime > DateTime.UtcNow)
            {
                // Read before the unlocked event is sent, so it holds the state the switch was in.
                // A switch leaving the locked state gets unlockAnim, while a switch that was
                // already unlocked just gets unlocked again on repeated calls.
                bool wasLocked = _sweetPassSwitch.IsInState("locked");
                SweetPassSwitch_Unlocked();
                if (wasLocked)
                {
                    SweetPassUnlockStates_UnlockAnim();
                }else
                {
                    SweetPassUnlockStates_Unlocked();
                }
            }
            else
            {
                SweetPassSwitch_Locked();
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Depends on _sweetPassBtn, which InitializeComponents assigns. The anonymous delegate
            // can't be unsubscribed, and the null-conditional call skips raising the event when
            // nobody listens.
            _sweetPassBtn.Clicked += delegate
            {
                this.SweetPassClicked?.Invoke();
            };
        }

        public void SweetPassStates_Enable()
        {
            _sweetPassStates.StateMachine.SendEvent("enable");
        }

        public void SweetPassStates_Disable()
        {
            _sweetPassStates.StateMachine.SendEvent("disable");
        }

        public void SweetPassBtn_Up()
        {
            _sweetPassBtn.StateMachine.SendEvent("up");
        }

        public void SweetPassSwitch_Locked()
        {
            _sweetPassSwitch.StateMachine.SendEvent("locked");
        }

        public void SweetPassSwitch_Unlocked()
        {
            _sweetPassSwitch.StateMachine.SendEvent("unlocked");
        }

        public void SweetPassLockedStates_Anim()
        {
            _sweetPassLockedStates.StateMachine.SendEvent("anim");
        }

        public void SweetPassLockedStates_Regular()
        {
            _sweetPassLockedStates.StateMachine.SendEvent("regular");
        }

        public void SweetPassLockedStates_Glow()
        {
            _sweetPassLockedStates.StateMachine.SendEvent("glow");
        }

        public void SweetPassUnlockStates_UnlockAnim()
        {
            _sweetPassUnlockStates.StateMachine.SendEvent("unlockAnim");
        }

        public void SweetPassUnlockStates_Unlocked()
        {
            _sweetPassUnlockStates.StateMachine.SendEvent("unlocked");
        }

        public void TimerStates_Hours()
        {
            _timerStates.StateMachine.SendEvent("hours");
        }

        public void TimerStates_Days()
        {
            _timerStates.StateMachine.SendEvent("days");
        }

        /// <summary>
        /// Order matters: each FindById runs on a node found on an earlier line, so the switch is
        /// searched inside the button and both lock branches inside the switch. The ids hh, mm and
        /// ss exist under both timer and timerStates and resolve to separate nodes. All fields are
        /// set before base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sweetPassStates = _sceneObject.FindById<ControlNode>("sweetPassStates");
            _sweetPassBtn = _sweetPassStates.FindById<ButtonNode>("sweetPassBtn");
            _sweetPassSwitch = _sweetPassBtn.FindById<ControlNode>("sweetPassSwitch");
            _sweetPassLockedStates = _sweetPassSwitch.FindById<ControlNode>("sweetPassLockedStates");
            _sweetPassUnlockStates = _sweetPassSwitch.FindById<ControlNode>("sweetPassUnlockStates");
            _upgradeBtn = _sweetPassLockedStates.FindById<SpriteNode>("upgradeBtn");
            _timer = _sweetPassUnlockStates.FindById<ContainerNode>("timer");
            _timerStates = _sweetPassUnlockStates.FindById<ControlNode>("timerStates");
            _days = _timerStates.FindById<BitmapTextNode>("days");
            _timerss = _timer.FindById<BitmapTextNode>("ss");
            _timerStatesss = _timerStates.FindById<BitmapTextNode>("ss");
            _timermm = _timer.FindById<BitmapTextNode>("mm");
            _timerStatesmm = _timerStates.FindById<BitmapTextNode>("mm");
            _timerhh = _timer.FindById<BitmapTextNode>("hh");
            _timerStateshh = _timerStates.FindById<BitmapTextNode>("hh");
            base.InitializeComponents();
        }
    }
}
