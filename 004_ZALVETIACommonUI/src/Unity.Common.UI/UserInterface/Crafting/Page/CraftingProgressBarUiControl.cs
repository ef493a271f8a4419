/*
 * Drives the crafting milestone progress bar loaded from its scene resource. It sets the fill
 * either at once or through an awaitable animation, and writes the booster timer's hour, minute
 * and second text. It also switches the looks of several sub-nodes (background, filler, effect,
 * timer, double-points button, hat, ribbon) by sending named events to each node's state machine.
 * Most switches come in two forms: a fire-and-forget call and a Task-returning call. Clicks on the
 * double-points info button are passed on to subscribers of OnButtonInfoDoublePointsClicked. Every
 * node is found once, beneath the progress bar, in InitializeComponents.
 */
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UI.UserInterface.MilestoneProgressBar;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Crafting
{
    [SceneResource("Crafting/MainPage/progressBar.object", AsyncStates.Enabled)]
    public class CraftingProgressBarUiControl : UiControl, IMilestoneBarUi, IHoursMinutesSecondsTimer
    {
        /// <summary>
        /// Event names, grouped by the node that accepts them. The methods below repeat these
        /// values as string literals, so a renamed state must be changed in both places. Some
        /// strings, such as "static" and "outro", are sent to more than one node, and each node's
        /// own state machine handles them.
        /// </summary>
        public static class States
        {
            public const string DefaultBgPB = "defaultBgPB";
            public const string NeonBgPB = "neonBgPB";
            public const string StaticDouble = "staticDouble";
            public const string OutroBoostBG = "outroBoostBG";

            public const string DefaultFiller = "defaultFiller";
            public const string DoubleFiller = "doubleFiller";
            public const string Static = "static";
            public const string OutroBoosterFiller = "outroBoosterFiller";

            public const string Hide = "hide";
            public const string ShowEffect = "showEffect";

            public const string ShowBoostTime = "showBoostTime";
            public const string StaticBoostTimer = "staticBoostTimer";
            public const string OutroBoostTime = "outroBoostTime";

            public const string Empty = "empty";
            public const string Show = "show";
            public const string Outro = "outro";
            public const string Up = "up";

            public const string Default = "default";
            public const string AddHat = "addHat";
            public const string DefaultDoub = "defaultDoub";
            public const string AddHatDoub = "addHatDoub";

            public const string EmptyRibbon = "emptyRibbon";
            public const string EmptyRibbon1 = "emptyRibbon1";
            public const string IntroRibbon = "introRibbon";

        }

        /// <summary>
        /// Root of the bar. Every other node is looked up beneath it, directly or through a parent
        /// found from it.
        /// </summary>
        protected ProgressBarNode _progressBar;
        protected ControlNode _stateBgPB;
        protected ControlNode _typeFiller;
        protected ControlNode _showEffectPB;
        protected ControlNode _timerOfBooster;
        protected LinearLayoutGroupNode _checkPointContainer;
        protected ControlNode _statesBtnDoubCP;
        protected ControlNode _msHat;
        protected ContainerNode _tooltipDoubleHolder;
        protected ContainerNode _timerBoost;
        protected LinearLayoutGroupNode _checkPointHolder;
        protected ButtonNode _buttonInfoDoubCP;
        protected ControlNode _ribbonPB;
        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;
        /// <summary>
        /// Passed as the duration of every animated progress change in SetProgressAnimated.
        /// Changing it changes the pace of every animated fill.
        /// </summary>
        private const int AnimationDuration = 1000;
        public LinearLayoutGroupNode CheckPointHolder => _checkPointContainer;
        public ButtonNode ButtonInfoDoublePoints => _buttonInfoDoubCP;
        /// <summary>
        /// Raised from the click handler attached in OnInitialize. The null-conditional call means
        /// a click with no subscribers does nothing.
        /// </summary>
        public event Action OnButtonInfoDoublePointsClicked;
        public ContainerNode InfoDoublePointsTooltipHolder => _tooltipDoubleHolder;


        public CraftingProgressBarUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Forwards the click through a lambda, so subscribers attach to this control's event
            // rather than to the button node itself.
            _buttonInfoDoubCP.Clicked += () => {
                OnButtonInfoDoublePointsClicked?.Invoke();
            };
        }

        /// <summary>
        /// Writes the value straight into the bar's numeric model and starts no action, so the fill
        /// jumps to the new value.
        /// </summary>
        public void SetProgressWithoutAnimation(float value)
        {
            _progressBar.Numeric.Value = value;
        }

        /// <summary>
        /// Reads the current value at call time and animates from it to value. For example, 0.25 to
        /// 0.75 runs over AnimationDuration. The task comes from StartActionAsync with the caller's
        /// token, so callers can await the fill or cancel it. Calling again before the first
        /// finishes starts a second animation from wherever the value is at that moment.
        /// </summary>
        public Task SetProgressAnimated(float value, CancellationToken token)
        {
            var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, value, AnimationDuration);
            return _progressBar.StartActionAsync(action, token);
        }

        /// <summary>
        /// Write-only setters for the booster timer digits. The caller passes ready-formatted
        /// strings, for example "05", and nothing here formats or checks them.
        /// </summary>
        public string SecondsText { set => _seconds.TextRenderer.Text = value; }
        public string MinutesText { set => _minutes.TextRenderer.Text = value; }
        public string HoursText { set => _hours.TextRenderer.Text = value; }

        public void SwitchToHoursMinutesSecondsState()
        {
        }

        //=====States====================================

        public void StateBgPB_DefaultBgPB()
        {
            _stateBgPB.StateMachine.SendEvent("defaultBgPB");
        }

        public void StateBgPB_NeonBgPB()
        {
            _stateBgPB.StateMachine.SendEvent("neonBgPB");
        }

        public void StateBgPB_StaticDouble()
        {
            _stateBgPB.StateMachine.SendEvent("staticDouble");
        }

        public void StateBgPB_OutroBoostBG()
        {
            _stateBgPB.StateMachine.SendEvent("outroBoostBG");
        }

        public void TypeFiller_DefaultFiller()
        {
            _typeFiller.StateMachine.SendEvent("defaultFiller");
        }

        public void TypeFiller_DoubleFiller()
        {
            _typeFiller.StateMachine.SendEvent("doubleFiller");
        }

        public void TypeFiller_Static()
        {
            _typeFiller.StateMachine.SendEvent("static");
        }

        public void TypeFiller_OutroBoosterFiller()
        {
            _typeFiller.StateMachine.SendEvent("outroBoosterFiller");
        }
        /// <summary>
        /// The effect and booster timer nodes take "hide" as well as their show events. Only the
        /// show and outro events have Task-returning forms.
        /// </summary>
        public void ShowEffectPB_Hide()
        {
            _showEffectPB.StateMachine.SendEvent("hide");
        }

        public void ShowEffectPB_ShowEffect()
        {
            _showEffectPB.StateMachine.SendEvent("showEffect");
        }
        public void TimerOfBooster_Hide()
        {
            _timerOfBooster.StateMachine.SendEvent("hide");
        }

        public void TimerOfBooster_ShowBoostTime()
        {
            _timerOfBooster.StateMachine.SendEvent("showBoostTime");
        }

        public void TimerOfBooster_StaticBoostTimer()
        {
            _timerOfBooster.StateMachine.SendEvent("staticBoostTimer");
        }

        public void TimerOfBooster_OutroBoostTime()
        {
            _timerOfBooster.StateMachine.SendEvent("outroBoostTime");
        }

        /// <summary>
        /// _buttonInfoDoubCP is looked up inside this node, but these events go only to
        /// _statesBtnDoubCP's own state machine, not to the button's.
        /// </summary>
        public void StatesBtnDoubCP_Empty()
        {
            _statesBtnDoubCP.StateMachine.SendEvent("empty");
        }

        public void StatesBtnDoubCP_Show()
        {
            _statesBtnDoubCP.StateMachine.SendEvent("show");
        }

        public void StatesBtnDoubCP_Static()
        {
            _statesBtnDoubCP.StateMachine.SendEvent("static");
        }

        public void StatesBtnDoubCP_Outro()
        {
            _statesBtnDoubCP.StateMachine.SendEvent("outro");
        }

        public void ButtonInfoDoubCP_Up()
        {
            _buttonInfoDoubCP.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// The hat has plain and "Doub" forms of its default and add-hat states. _ribbonPB is found
        /// inside _msHat but has its own state machine, so switching the hat sends nothing to the
        /// ribbon.
        /// </summary>
        public void MsHat_Default()
        {
            _msHat.StateMachine.SendEvent("default");
        }

        public void MsHat_AddHat()
        {
            _msHat.StateMachine.SendEvent("addHat");
        }

        public void MsHat_DefaultDoub()
        {
            _msHat.StateMachine.SendEvent("defaultDoub");
        }

        public void MsHat_AddHatDoub()
        {
            _msHat.StateMachine.SendEvent("addHatDoub");
        }

        /// <summary>
        /// The ribbon takes five events, including the shared strings "static" and "outro", which
        /// this node's state machine handles on its own.
        /// </summary>
        public void RibbonPB_EmptyRibbon()
        {
            _ribbonPB.StateMachine.SendEvent("emptyRibbon");
        }

        public void RibbonPB_EmptyRibbon1()
        {
            _ribbonPB.StateMachine.SendEvent("emptyRibbon1");
        }

        public void RibbonPB_IntroRibbon()
        {
            _ribbonPB.StateMachine.SendEvent("introRibbon");
        }

        public void RibbonPB_Static()
        {
            _ribbonPB.StateMachine.SendEvent("static");
        }

        public void RibbonPB_Outro()
        {
            _ribbonPB.StateMachine.SendEvent("outro");
        }
        /// <summary>
        /// Each Task-returning form posts the same event string as its fire-and-forget twin through
        /// PostStateMachineEventAsync and returns that task, passing the token through. The default
        /// token requests no cancellation. ShowEffectPB_Hide, TimerOfBooster_Hide,
        /// TimerOfBooster_StaticBoostTimer, StatesBtnDoubCP_Empty, StatesBtnDoubCP_Static and
        /// ButtonInfoDoubCP_Up have no such form.
        /// </summary>
        public Task StateBgPB_DefaultBgPB_Async(CancellationToken token = default) => _stateBgPB.PostStateMachineEventAsync("defaultBgPB", token);

        public Task StateBgPB_NeonBgPB_Async(CancellationToken token = default) => _stateBgPB.PostStateMachineEventAsync("neonBgPB", token);

        public Task StateBgPB_StaticDouble_Async(CancellationToken token = default) => _stateBgPB.PostStateMachineEventAsync("staticDouble", token);

        public Task StateBgPB_OutroBoostBG_Async(CancellationToken token = default) => _stateBgPB.PostStateMachineEventAsync("outroBoostBG", token);

        public Task TypeFiller_DefaultFiller_Async(CancellationToken token = default) => _typeFiller.PostStateMachineEventAsync("defaultFiller", token);

        public Task TypeFiller_DoubleFiller_Async(CancellationToken token = default) => _typeFiller.PostStateMachineEventAsync("doubleFiller", token);

        public Task TypeFiller_Static_Async(CancellationToken token = default) => _typeFiller.PostStateMachineEventAsync("static", token);

        public Task TypeFiller_OutroBoosterFiller_Async(CancellationToken token = default) => _typeFiller.PostStateMachineEventAsync("outroBoosterFiller", token);

        public Task ShowEffectPB_ShowEffect_Async(CancellationToken token = default) => _showEffectPB.PostStateMachineEventAsync("showEffect", token);

        public Task TimerOfBooster_ShowBoostTime_Async(CancellationToken token = default) => _timerOfBooster.PostStateMachineEventAsync("showBoostTime", token);

        public Task TimerOfBooster_OutroBoostTime_Async(CancellationToken token = default) => _timerOfBooster.PostStateMachineEventAsync("outroBoostTime", token);

        public Task StatesBtnDoubCP_Show_Async(CancellationToken token = default) => _statesBtnDoubCP.PostStateMachineEventAsync("show", token);

        public Task StatesBtnDoubCP_Outro_Async(CancellationToken token = default) => _statesBtnDoubCP.PostStateMachineEventAsync("outro", token);

        public Task MsHat_Default_Async(CancellationToken token = default) => _msHat.PostStateMachineEventAsync("default", token);

        public Task MsHat_AddHat_Async(CancellationToken token = default) => _msHat.PostStateMachineEventAsync("addHat", token);

        public Task MsHat_DefaultDoub_Async(CancellationToken token = default) => _msHat.PostStateMachineEventAsync("defaultDoub", token);

        public Task MsHat_AddHatDoub_Async(CancellationToken token = default) => _msHat.PostStateMachineEventAsync("addHatDoub", token);

        public Task RibbonPB_EmptyRibbon_Async(CancellationToken token = default) => _ribbonPB.PostStateMachineEventAsync("emptyRibbon", token);

        public Task RibbonPB_EmptyRibbon1_Async(CancellationToken token = default) => _ribbonPB.PostStateMachineEventAsync("emptyRibbon1", token);

        public Task RibbonPB_IntroRibbon_Async(CancellationToken token = default) => _ribbonPB.PostStateMachineEventAsync("introRibbon", token);

        public Task RibbonPB_Static_Async(CancellationToken token = default) => _ribbonPB.PostStateMachineEventAsync("static", token);

        public Task RibbonPB_Outro_Async(CancellationToken token = default) => _ribbonPB.PostStateMachineEventAsync("outro", token);

        /// <summary>
        /// Lookups follow the node tree, so each parent is assigned before its children.
        /// progressBar is first, then timerOfBooster before timerBoost, and timerBoost before the
        /// three digit texts. Also, CheckPointContainer comes before CheckPointHolder,
        /// statesBtnDoubCP before buttonInfoDoubCP, and msHat before ribbonPB. Moving a line above
        /// its parent's lookup would make it search a null node.
        /// </summary>
        protected override void InitializeComponents()
        {
            _progressBar = _sceneObject.FindById<ProgressBarNode>("progressBar");
            _stateBgPB = _progressBar.FindById<ControlNode>("stateBgPB");
            _typeFiller = _progressBar.FindById<ControlNode>("typeFiller");
            _showEffectPB = _progressBar.FindById<ControlNode>("showEffectPB");
            _timerOfBooster = _progressBar.FindById<ControlNode>("timerOfBooster");
            _checkPointContainer = _progressBar.FindById<LinearLayoutGroupNode>("CheckPointContainer");
            _statesBtnDoubCP = _progressBar.FindById<ControlNode>("statesBtnDoubCP");
            _msHat = _progressBar.FindById<ControlNode>("msHat");
            _tooltipDoubleHolder = _progressBar.FindById<ContainerNode>("tooltipDoubleHolder");
            // The digit text nodes sit under timerBoost, which sits under timerOfBooster. That
            // timer's state events therefore control whether the digits written through the text
            // setters can be seen.
            _timerBoost = _timerOfBooster.FindById<ContainerNode>("timerBoost");
            _checkPointHolder = _checkPointContainer.FindById<LinearLayoutGroupNode>("CheckPointHolder");
            _buttonInfoDoubCP = _statesBtnDoubCP.FindById<ButtonNode>("buttonInfoDoubCP");
            _ribbonPB = _msHat.FindById<ControlNode>("ribbonPB");
            _seconds = _timerBoost.FindById<BitmapTextNode>("seconds");
            _minutes = _timerBoost.FindById<BitmapTextNode>("minutes");
            _hours = _timerBoost.FindById<BitmapTextNode>("hours");

            // The base initialization runs only after every field is assigned.
            base.InitializeComponents();
        }
    }
}
