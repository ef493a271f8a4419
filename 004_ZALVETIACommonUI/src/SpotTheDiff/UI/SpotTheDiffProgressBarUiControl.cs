/*
 * Drives the timed progress bar. The bar's value and max are set and animated, the timer label is
 * updated each tick, and colour states on the fill, background and timer nodes mark the normal,
 * hurry, penalty and red phases. SetPenaltyValue stores a penalty in whole seconds, which is later
 * added in milliseconds to the bar value before an animation runs. Hurry mode is a flag plus a
 * counter that makes UpdateTimer alternate between yellow and green states on successive calls,
 * raising HurryUpAnimationTrigger on the yellow ones. The same trigger also fires when pbFlows
 * emits callGlowStatesHurry.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.SpotTheDiff
{
    // INFO! Comments are only for auto-code-generator purpose.
    [SceneResource("SpotTheDiff/MainPage/progressBar.object")]
    public partial class SpotTheDiffProgressBarUiControl
    {
        /// <summary>
        /// Event names for the bar's state machines; the sender methods pass the same strings as
        /// literals.
        /// </summary>
        public static class States
        {
            public const string ShowPb = "showPb";
            public const string HidePb = "hidePb";
            public const string DefaultPb = "defaultPb";
            public const string Flow1 = "flow1";
            public const string Flow2 = "flow2";
            public const string Flow3 = "flow3";
            public const string Green = "green";
            public const string Yellow = "yellow";
            public const string Red = "red";
            public const string Default = "default";
            public const string Show = "show";
            public const string Off = "off";
            public const string Timer = "timer";
            public const string Hurry = "hurry";
            public const string Oops = "oops";
        }
    }

    // INFO! Comments are only for auto-code-generator purpose.
    public partial class SpotTheDiffProgressBarUiControl
    {
        /// <summary>
        /// Outer show/hide state node; pbFlows and every other node are found beneath it.
        /// </summary>
        protected ControlNode _pbStates;

        protected ControlNode _pbFlows;

        protected ProgressBarNode _progressBar;

        protected ControlNode _pbBgStates;

        protected ControlNode _pbFillStates;

        protected ControlNode _brokenPart;

        protected ControlNode _timerStates;

        protected MultilineBitmapTextNode _penalty;

        protected BitmapTextNode _minutes;

        protected BitmapTextNode _seconds;
    }

    // INFO! Comments are only for auto-code-generator purpose.
    partial class SpotTheDiffProgressBarUiControl : UiControl
    {
        /// <summary>
        /// Whole seconds of penalty, truncated from milliseconds. It stays 0 until SetPenaltyValue
        /// is called, and while it is 0 no penalty is added.
        /// </summary>
        private int _penaltySeconds;
        /// <summary>
        /// Set by StartHurryState and cleared by StopHurryState; UpdateTimer touches the colour
        /// states only while it is true.
        /// </summary>
        private bool _isHurryStateActive;
        /// <summary>
        /// Counts UpdateTimer calls during hurry mode, and its parity picks yellow or green.
        /// StartHurryState resets it to 0, so the first tick after arming is yellow.
        /// </summary>
        private int _hurryStateCounter;

        /// <summary>
        /// Raised on every yellow hurry tick and whenever pbFlows emits callGlowStatesHurry.
        /// </summary>
        public event Action HurryUpAnimationTrigger;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SpotTheDiffProgressBarUiControl([NotNull] AbstractNode rootNode)
            : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Clearing first leaves the hurry filter added below as the only filter on pbFlows, so
            // filters registered earlier are not kept alongside it.
            _pbFlows.EventFilters.Clear();

            _pbFlows.EventFilters.Add(new EventFilterByEventName("callGlowStatesHurry", OnHurryUpAnimationTriggered));
        }

        /// <summary>
        /// Integer division truncates: 2500 ms gives 2 seconds and the label "-2 SEC", while 999 ms
        /// gives 0 and "-0 SEC".
        /// </summary>
        public void SetPenaltyValue(int penaltyMs)
        {
            _penaltySeconds = penaltyMs / 1000;
            _penalty.TextRenderer.Text = $"-{_penaltySeconds} SEC";
        }

        /// <summary>
        /// Timer back to its normal state with green fill and background; also used for the odd
        /// hurry ticks.
        /// </summary>
        public void SetGreenState()
        {
            TimerStates_Timer();
            PbFillStates_Green();
            PbBgStates_Green();
        }

        /// <summary>
        /// Yellow fill and background with the hurry timer look, applied on even hurry ticks.
        /// </summary>
        private void SetHurryState()
        {
            PbFillStates_Yellow();
            PbBgStates_Yellow();
            TimerStates_Hurry();
        }

        /// <summary>
        /// Only arms hurry mode; no state changes until the next UpdateTimer call.
        /// </summary>
        public void StartHurryState()
        {
            _isHurryStateActive = true;
            _hurryStateCounter = 0;
        }

        /// <summary>
        /// Only clears the flag, so the colour states keep whatever the last tick set, yellow or
        /// green.
        /// </summary>
        public void StopHurryState()
        {
            _isHurryStateActive = false;
        }

        private void OnHurryUpAnimationTriggered() => HurryUpAnimationTrigger?.Invoke();

        /// <summary>
        /// Normal timer look with red fill and background.
        /// </summary>
        public void SetRedState()
        {
            TimerStates_Timer();
            PbFillStates_Red();
            PbBgStates_Red();
        }

        public void SetMaxValue(long maxValue)
        {
            _progressBar.Numeric.Max = maxValue;
        }

        /// <summary>
        /// Same red fill and background as SetRedState, but the timer node goes to oops instead of
        /// timer.
        /// </summary>
        public void SetPenaltyState()
        {
            TimerStates_Oops();
            PbFillStates_Red();
            PbBgStates_Red();
        }

        /// <summary>
        /// Restarts only the timer, fill and background state machines; pbStates, pbFlows and
        /// brokenPart keep their current states.
        /// </summary>
        public void RestartStates()
        {
            _timerStates.RestartStateMachine();
            _pbFillStates.RestartStateMachine();
            _pbBgStates.RestartStateMachine();
        }

        /// <summary>
        /// Shows only the Minutes and Seconds components, zero-padded. For 1 h 5 min 3 s the
        /// display reads 05 and 03, because hours are dropped.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            _minutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
            _seconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";

            if (_isHurryStateActive)
            {
                // Even counts go yellow and raise the trigger, odd counts return to green: calls
                // 0, 1 and 2 show yellow, green and yellow.
                if (_hurryStateCounter % 2 == 0)
                {
                    SetHurryState();

                    OnHurryUpAnimationTriggered();
                }
                else
                {
                    SetGreenState();
                }

                _hurryStateCounter++;
            }
        }

        public Task RunProgressBarAnimationAsync(int duration, bool applyPenalty, CancellationToken token)
        {
            // The value is read before it changes, so the penalty check sees the bar as it was on
            // entry.
            var previousValue = _progressBar.Numeric.Value;

            var penaltyMs = 0;
                
            // A bar still at 0 never takes a penalty, even with applyPenalty true. With a 2-second
            // penalty and a value of 5000, the value becomes 7000.
            if (previousValue != 0 && applyPenalty)
            {
                penaltyMs = _penaltySeconds * 1000;
            }

            _progressBar.Numeric.Value += penaltyMs;

            // The action is built from the value after the penalty jump, together with Max and the
            // given duration. It runs on the progress bar node until it finishes or token cancels
            // it.
            var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, _progressBar.Numeric.Max, duration);
            return _progressBar.StartActionAsync(action, token);
        }

        /// <summary>
        /// Awaitable form of BrokenPart_Show.
        /// </summary>
        public Task ShowBrokenPartAsync(CancellationToken token)
        {
            return _brokenPart
                .PostStateMachineEventAsync("show", token);
        }

        /// <summary>
        /// Awaitable form of PbStates_HidePb.
        /// </summary>
        public Task HideAsync(CancellationToken token)
        {
            return _pbStates.PostStateMachineEventAsync("hidePb", token);
        }

        public void PbStates_ShowPb()
        {
            _pbStates.StateMachine.SendEvent("showPb");
        }
        public void PbStates_HidePb()
        {
            _pbStates.StateMachine.SendEvent("hidePb");
        }
        public void PbStates_DefaultPb()
        {
            _pbStates.StateMachine.SendEvent("defaultPb");
        }
        public void PbFlows_Flow1()
        {
            _pbFlows.StateMachine.SendEvent("flow1");
        }
        public void PbFlows_Flow2()
        {
            _pbFlows.StateMachine.SendEvent("flow2");
        }
        public void PbFlows_Flow3()
        {
            _pbFlows.StateMachine.SendEvent("flow3");
        }
        public void PbBgStates_Green()
        {
            _pbBgStates.StateMachine.SendEvent("green");
        }
        public void PbBgStates_Yellow()
        {
            _pbBgStates.StateMachine.SendEvent("yellow");
        }
        public void PbBgStates_Red()
        {
            _pbBgStates.StateMachine.SendEvent("red");
        }
        public void PbFillStates_Green()
        {
            _pbFillStates.StateMachine.SendEvent("green");
        }
        public void PbFillStates_Yellow()
        {
            _pbFillStates.StateMachine.SendEvent("yellow");
        }
        public void PbFillStates_Red()
        {
            _pbFillStates.StateMachine.SendEvent("red");
        }
        public void BrokenPart_Default()
        {
            _brokenPart.StateMachine.SendEvent("default");
        }
        public void BrokenPart_Show()
        {
            _brokenPart.StateMachine.SendEvent("show");
        }
        public void TimerStates_Off()
        {
            _timerStates.StateMachine.SendEvent("off");
        }
        public void TimerStates_Timer()
        {
            _timerStates.StateMachine.SendEvent("timer");
        }
        public void TimerStates_Hurry()
        {
            _timerStates.StateMachine.SendEvent("hurry");
        }
        public void TimerStates_Oops()
        {
            _timerStates.StateMachine.SendEvent("oops");
        }

        /// <summary>
        /// Lookups are chained: each search starts under a node resolved on an earlier line, so the
        /// lines cannot be reordered freely.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pbStates = _sceneObject.FindById<ControlNode>("pbStates");
            _pbFlows = _pbStates.FindById<ControlNode>("pbFlows");
            _progressBar = _pbFlows.FindById<ProgressBarNode>("progressBar");
            _pbBgStates = _progressBar.FindById<ControlNode>("pbBgStates");
            _pbFillStates = _progressBar.FindById<ControlNode>("pbFillStates");
            _brokenPart = _progressBar.FindById<ControlNode>("brokenPart");
            _timerStates = _progressBar.FindById<ControlNode>("timerStates");
            _penalty = _brokenPart.FindById<MultilineBitmapTextNode>("penalty");
            _minutes = _timerStates.FindById<BitmapTextNode>("minutes");
            _seconds = _timerStates.FindById<BitmapTextNode>("seconds");

            base.InitializeComponents();
        }
    }
}
