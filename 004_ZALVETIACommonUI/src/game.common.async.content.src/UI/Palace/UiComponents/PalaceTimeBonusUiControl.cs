/*
 * Drives the time-bonus panel loaded from a scene object. It looks up named nodes under a root dim
 * node, then changes the panel only by sending string events from States to those nodes' state
 * machines and by writing text into bitmap text nodes. OnInitialize reads enter actions and a
 * duration from _counterStates and _counter, so InitializeComponents must have assigned them
 * first. Composite setters such as SetLoadingState pair one counter-state event with switching the
 * timer off. The dim and highlight methods let a walkthrough fade or mark the panel. A scene event
 * named counterReady on the coins-income node is relayed as CounterReady.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Palace.Walkthrough;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UiComponents
{
    /// <summary>
    /// The node ids searched in InitializeComponents refer to the scene object named in this
    /// attribute. The async dim methods and the highlight methods below serve walkthrough dimming.
    /// </summary>
    [SceneResource("Palace/UiComponents/timeBonusPanel.object", AsyncStates.None)]
    public class PalaceTimeBonusUiControl : UiControl, IDimableWalkthroughComponent
    {
        /// <summary>
        /// These are the event names passed unchanged to node state machines, so their spelling has
        /// to match the scene. TimerAppear, ClaimBtnAppear, AnimBonus and Anim have the same
        /// strings that OnInitialize uses as literal state ids, so a rename has to change both
        /// places.
        /// </summary>
        public static class States
        {
            #region low-level

            public const string Default = "default";
            public const string On = "on";
            public const string Off = "off";
            public const string Dimmed = "dimmed";
            public const string Show = "show";

            #endregion

            #region high-level

            public const string ValueText = "valueText";
            public const string Retry = "retry";
            public const string ClaimForRotation = "claimForRotation";
            public const string Claim = "claim";
            public const string AnimBonus = "animBonus";
            public const string ClaimBtnAppear = "claimBtnAppear";
            public const string RotationJackpot = "rotationJackpot";
            public const string TimerAppear = "timerAppear";
            public const string Loading = "loading";
            public const string BonusesAppear = "bonusesAppear";

            public const string Static = "static";
            public const string Anim = "anim";

            public const string Up = "up";
            public const string Dis = "dis";

            public const string Hide = "hide";

            #endregion
        }

        /// <summary>
        /// Raised when the coins-income node emits a scene event named counterReady. The relay is
        /// registered in OnInitialize, and the null-conditional call means no subscriber is needed.
        /// </summary>
        public event Action CounterReady;
        public ContainerNode TooltipHolder => _bonusesTooltipHolder;
        public ButtonNode RetryButton => _retry;
        public ButtonNode ClaimButton => _claim;
        public ButtonNode RewardButton => _rewardButton;
        public ButtonNode InfoButton => _infoBtn;

        /// <summary>
        /// These are the enter actions of three counterStates states, cached in OnInitialize so
        /// callers can run or time them next to the matching CounterStates_ events. They stay null
        /// until OnInitialize has run.
        /// </summary>
        public AbstractIntervalAction TimerAppearAction { get; private set; }
        public AbstractIntervalAction ClaimButtonAppearAction { get; private set; }
        public AbstractIntervalAction AnimBonusAction { get; private set; }
        /// <summary>
        /// Holds the length in milliseconds of the enter action of the counter's anim state. The
        /// cast to int drops any fraction, so 1250.9 ms becomes 1250.
        /// </summary>
        public int UpgradeRewardDuration { get; private set; }

        public PalaceTimeBonusUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            // Base setup runs first. The lookups below need _counterStates and _counter to be
            // non-null already, which only InitializeComponents provides.
            base.OnInitialize();

            TimerAppearAction = _counterStates.StateMachine.FindStateById("timerAppear").EnterAction;
            ClaimButtonAppearAction = _counterStates.StateMachine.FindStateById("claimBtnAppear").EnterAction;
            AnimBonusAction = _counterStates.StateMachine.FindStateById("animBonus").EnterAction;

            UpgradeRewardDuration = (int) _counter.StateMachine.FindStateById("anim").EnterAction.DurationInMilliseconds;
            // Adds a filter so that a scene event named counterReady on _coinsIncome invokes
            // CounterReady.
            _coinsIncome.EventFilters.Add(new EventFilterByEventName("counterReady", () => CounterReady?.Invoke()));
        }

        /// <summary>
        /// Writes a span as two-digit hours, minutes and seconds. Hours come from TotalHours, so a
        /// span past a day does not wrap: 1 day 2 h 5 min 9 s shows 26, 05, 09, and more than 99
        /// hours gives three digits. The int cast truncates, so for a negative span of 30 minutes
        /// the hours show 00 and the minutes show -30.
        /// </summary>
        public void UpdateTimer(TimeSpan timeSpan)
        {
            _hours.TextRenderer.Text = $"{(int) timeSpan.TotalHours:00}";
            _minutes.TextRenderer.Text = $"{timeSpan.Minutes:00}";
            _seconds.TextRenderer.Text = $"{timeSpan.Seconds:00}";
        }

        /// <summary>
        /// Writes the running coin count into the counter text through ToCommaSeparatedString. The
        /// next two setters do the same for the per-hour value and the claimed value.
        /// </summary>
        public void SetCoinsAmount(double amount)
        {
            _counterTxt.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void SetEstimatedCoinsAmount(double amount)
        {
            _perHourValue.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void SetClaimedCoinsAmount(double amount)
        {
            _claimedValue.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Each of these three setters sends one counterStates event and then sends Off to the
        /// timer node. Timer_On is the only method here that sends On to the timer again.
        /// </summary>
        public void SetLoadingState()
        {
            CounterStates_Loading();
            Timer_Off();
        }

        public void SetRetryState()
        {
            CounterStates_Retry();
            Timer_Off();
        }

        public void SetCollectState()
        {
            CounterStates_ClaimForRotation();
            Timer_Off();
        }

        /// <summary>
        /// Sends Off to the rapid, duplex and rapid-duplex ribbon nodes and Hide to the info button
        /// holder. The counter states are left as they are.
        /// </summary>
        public void HideRibbons()
        {
            RapidRibbon_Off();
            DuplexRibbon_Off();
            RapidDuplexRibbon_Off();
            StatesBtnInfo_Hide();
        }

        /// <summary>
        /// Walkthrough dimming posts On or Off to the root dim node and returns that task with the
        /// caller's token. Dim_On and Dim_Off below send the same events but return nothing to
        /// await.
        /// </summary>
        public Task DimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.On, token);
        }

        public Task UndimUiComponentAsync(CancellationToken token)
        {
            return _dim.PostStateMachineEventAsync(States.Off, token);
        }

        /// <summary>
        /// Highlighting switches the walkthroughFx node, which is a child of dim, between its Show
        /// and Default events.
        /// </summary>
        public void HighlightComponent()
        {
            WalkthroughFx_Show();
        }

        public void UnhighlightComponent()
        {
            WalkthroughFx_Default();
        }

        #region state machine api

        /// <summary>
        /// Each one-line method sends a single States event to one node's state machine through
        /// SendEvent and returns nothing to await. The name gives the node and then the event, and
        /// names such as ClamedAnim follow the node ids as written.
        /// </summary>
        public void Dim_Default() => _dim.StateMachine.SendEvent(States.Default);

        public void Dim_On() => _dim.StateMachine.SendEvent(States.On);

        public void Dim_Off() => _dim.StateMachine.SendEvent(States.Off);

        public void Dim_Dimmed() => _dim.StateMachine.SendEvent(States.Dimmed);

        public void WalkthroughFx_Default() => _walkthroughFx.StateMachine.SendEvent(States.Default);

        public void WalkthroughFx_Show() => _walkthroughFx.StateMachine.SendEvent(States.Show);

        public void CounterStates_ValueText() => _counterStates.StateMachine.SendEvent(States.ValueText);

        public void CounterStates_Retry() => _counterStates.StateMachine.SendEvent(States.Retry);

        public void CounterStates_ClaimForRotation() => _counterStates.StateMachine.SendEvent(States.ClaimForRotation);

        public void CounterStates_Claim() => _counterStates.StateMachine.SendEvent(States.Claim);

        public void CounterStates_AnimBonus() => _counterStates.StateMachine.SendEvent(States.AnimBonus);

        public void CounterStates_ClaimBtnAppear() => _counterStates.StateMachine.SendEvent(States.ClaimBtnAppear);

        public void CounterStates_RotationJackpot() => _counterStates.StateMachine.SendEvent(States.RotationJackpot);

        public void CounterStates_TimerAppear() => _counterStates.StateMachine.SendEvent(States.TimerAppear);

        public void CounterStates_Loading() => _counterStates.StateMachine.SendEvent(States.Loading);

        public void CounterStates_BonusesAppear() => _counterStates.StateMachine.SendEvent(States.BonusesAppear);

        /// <summary>
        /// The counter's anim state, whose enter action length UpgradeRewardDuration holds, shares
        /// its id with the string of the Anim event.
        /// </summary>
        public void Counter_Static() => _counter.StateMachine.SendEvent(States.Static);

        public void Counter_Anim() => _counter.StateMachine.SendEvent(States.Anim);

        public void Timer_On() => _timer.StateMachine.SendEvent(States.On);

        public void Timer_Off() => _timer.StateMachine.SendEvent(States.Off);

        public void Retry_Up() => _retry.StateMachine.SendEvent(States.Up);

        public void Claim_Up() => _claim.StateMachine.SendEvent(States.Up);

        public void Claim_Dis() => _claim.StateMachine.SendEvent(States.Dis);

        public void CoinsIncome_Off() => _coinsIncome.StateMachine.SendEvent(States.Off);

        public void CoinsIncome_On() => _coinsIncome.StateMachine.SendEvent(States.On);

        public void RewardButton_Up() => _rewardButton.StateMachine.SendEvent(States.Up);

        public void DuplexRibbon_Off() => _duplexRibbon.StateMachine.SendEvent(States.Off);

        public void DuplexRibbon_Show() => _duplexRibbon.StateMachine.SendEvent(States.Show);

        public void DuplexRibbon_Hide() => _duplexRibbon.StateMachine.SendEvent(States.Hide);

        public void DuplexRibbon_On() => _duplexRibbon.StateMachine.SendEvent(States.On);

        public void RapidRibbon_Off() => _rapidRibbon.StateMachine.SendEvent(States.Off);

        public void RapidRibbon_Show() => _rapidRibbon.StateMachine.SendEvent(States.Show);

        public void RapidRibbon_Hide() => _rapidRibbon.StateMachine.SendEvent(States.Hide);

        public void RapidRibbon_On() => _rapidRibbon.StateMachine.SendEvent(States.On);

        public void RapidDuplexRibbon_Off() => _rapidDuplexRibbon.StateMachine.SendEvent(States.Off);

        public void RapidDuplexRibbon_On() => _rapidDuplexRibbon.StateMachine.SendEvent(States.On);

        public void PerHourBonus_Off() => _perHourBonus.StateMachine.SendEvent(States.Off);

        public void PerHourBonus_On() => _perHourBonus.StateMachine.SendEvent(States.On);

        public void ClamedAnim_Off() => _clamedAnim.StateMachine.SendEvent(States.Off);

        public void ClamedAnim_On() => _clamedAnim.StateMachine.SendEvent(States.On);

        public void StatesBtnInfo_Hide() => _statesBtnInfo.StateMachine.SendEvent(States.Hide);

        public void StatesBtnInfo_Show() => _statesBtnInfo.StateMachine.SendEvent(States.Show);

        public void InfoBtn_Up() => _infoBtn.StateMachine.SendEvent(States.Up);

        #endregion

        #region api

        /// <summary>
        /// Resolves nodes top down: dim from the scene object, the panel parts from dim, the
        /// counter controls from counterStates, then the text and button leaves from their parents.
        /// Each parent is assigned before it is searched. base.InitializeComponents runs only after
        /// every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>("dim");
            _walkthroughFx = _dim.FindById<ControlNode>("walkthroughFx");
            _counterStates = _dim.FindById<ControlNode>("counterStates");
            _duplexRibbon = _dim.FindById<ControlNode>("duplexRibbon");
            _rapidRibbon = _dim.FindById<ControlNode>("rapidRibbon");
            _rapidDuplexRibbon = _dim.FindById<ControlNode>("rapidDuplexRibbon");
            _perHourBonus = _dim.FindById<ControlNode>("perHourBonus");
            _clamedAnim = _dim.FindById<ControlNode>("clamedAnim");
            _statesBtnInfo = _dim.FindById<ControlNode>("statesBtnInfo");
            _bonusesTooltipHolder = _dim.FindById<ContainerNode>("bonusesTooltipHolder");

            _counter = _counterStates.FindById<ControlNode>("counter");
            _timer = _counterStates.FindById<ControlNode>("timer");
            _retry = _counterStates.FindById<ButtonNode>("retry");
            _claim = _counterStates.FindById<ButtonNode>("claim");
            _coinsIncome = _counterStates.FindById<ControlNode>("coinsIncome");
            _rewardButton = _counterStates.FindById<ButtonNode>("rewardButton");

            _perHourValue = _perHourBonus.FindById<BitmapTextNode>("perHourValue");
            _claimedValue = _clamedAnim.FindById<BitmapTextNode>("claimedValue");
            _infoBtn = _statesBtnInfo.FindById<ButtonNode>("infoBtn");
            _counterTxt = _counter.FindById<BitmapTextNode>("counterTxt");

            _seconds = _timer.FindById<BitmapTextNode>("seconds");
            _minutes = _timer.FindById<BitmapTextNode>("minutes");
            _hours = _timer.FindById<BitmapTextNode>("hours");

            base.InitializeComponents();
        }

        #region Node names

        /// <summary>
        /// These scene nodes are assigned in InitializeComponents. They are protected so subclasses
        /// can reach them, and several are exposed read-only through the button and tooltip
        /// properties.
        /// </summary>
        protected ControlNode _dim;
        protected ControlNode _walkthroughFx;
        protected ControlNode _counterStates;
        protected ControlNode _duplexRibbon;
        protected ControlNode _rapidRibbon;
        protected ControlNode _rapidDuplexRibbon;
        protected ControlNode _perHourBonus;
        protected ControlNode _clamedAnim;
        protected ControlNode _statesBtnInfo;
        protected ContainerNode _bonusesTooltipHolder;

        protected ControlNode _counter;
        protected ControlNode _timer;
        protected ButtonNode _retry;
        protected ButtonNode _claim;
        protected ControlNode _coinsIncome;
        protected ButtonNode _rewardButton;
        protected BitmapTextNode _perHourValue;
        protected BitmapTextNode _claimedValue;
        protected ButtonNode _infoBtn;
        protected BitmapTextNode _counterTxt;

        protected BitmapTextNode _seconds;
        protected BitmapTextNode _minutes;
        protected BitmapTextNode _hours;

        #endregion

        #endregion
    }
}
