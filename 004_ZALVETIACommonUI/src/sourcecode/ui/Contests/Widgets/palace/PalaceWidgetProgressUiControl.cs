/*
 * Drives the palace widget's progress panel. InitializeComponents finds its scene nodes by id, and
 * the public methods either switch those nodes' state machines or set their text. The plain
 * methods send events with StateMachine.SendEvent and return nothing to wait on. The Async methods
 * post events through PostStateMachineEventAsync and return tasks that callers can await. Counter
 * updates run from UpdateProgressAnimatedAsync into UpdateCounterAsync, which reads the number
 * currently shown, writes the signed difference and plays several animations together. The goldies
 * meter's "disable" state, set by SetDisabledPanelMode, is shared state that later stops
 * UpdateCounterAsync from animating the meter.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.WidgetSidebar.Palace
{
    [SceneResource("WidgetSidebar/ProgressBars/palaceWidget.object", AsyncStates.NoneSync)]
    public class PalaceWidgetProgressUiControl : UiControl
    {
        #region IDs

        /// <summary>
        /// Node references resolved by id in InitializeComponents. They stay null until it runs, so
        /// every member that touches them depends on that call having happened first.
        /// </summary>
        protected ControlNode _palaceWidgetStates;
        protected ControlNode _goldiesMeter;
        protected ContainerNode _goldyBoosterTooltipHolder;
        protected ControlNode _goldiesMeterEffect;
        /// <summary>
        /// Parent node of counterStates and goldyMultiplier. No state method in this class targets
        /// it directly.
        /// </summary>
        protected RenderStatesNode _goldyAmount;
        protected ControlNode _goldiesAnimation;
        /// <summary>
        /// Segment indicator nested under the goldies meter. SetIndicatorStateAsync and the Meter_
        /// methods move it between segments.
        /// </summary>
        protected ControlNode _meter;
        protected ControlNode _counterStates;
        protected ControlNode _goldyMultiplier;
        protected ControlNode _amount;
        protected ControlNode _timerStates;
        protected ButtonNode _button;
        protected ContainerNode _ribbon;
        protected ControlNode _amountStars;
        protected BitmapTextNode _timerTxt;
        protected BitmapTextNode _ribbonTxt;
        /// <summary>
        /// Its text is both what the player sees and the start value that UpdateCounterAsync
        /// parses, so whatever is written here decides the next difference shown.
        /// </summary>
        protected BitmapTextNode _counterTxt;
        protected ControlNode _goldy;
        /// <summary>
        /// Shows the signed difference between the old and new counter values, for example "+200"
        /// or "-40".
        /// </summary>
        protected BitmapTextNode _counterGoldiesTxt;

        #endregion

        /// <summary>
        /// Event names the node state machines accept. The methods below pass the same strings as
        /// literals, so renaming a state means changing both places.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string Show = "show";
            public const string IntroPortrait = "introPortrait";
            public const string StaticPortrait = "staticPortrait";
            public const string OutroPortrait = "outroPortrait";
            public const string Static = "static";
            public const string Animation = "animation";
            public const string Disable = "disable";
            public const string Segment0 = "segment0";
            public const string Segment1 = "segment1";
            public const string Segment2 = "segment2";
            public const string Segment3 = "segment3";
            public const string Segment4 = "segment4";
            public const string Segment5 = "segment5";
            public const string Segment6 = "segment6";
            public const string Segment7 = "segment7";
            public const string Segment8 = "segment8";
            public const string SegmentReverse7 = "segmentReverse7";
            public const string SegmentReverse6 = "segmentReverse6";
            public const string SegmentReverse5 = "segmentReverse5";
            public const string SegmentReverse4 = "segmentReverse4";
            public const string SegmentReverse3 = "segmentReverse3";
            public const string SegmentReverse2 = "segmentReverse2";
            public const string SegmentReverse1 = "segmentReverse1";
            public const string SegmentReverse0 = "segmentReverse0";
            public const string Default = "default";
            public const string Anim = "anim";
            public const string SwitchAnim = "switchAnim";
            public const string SwitchAnim1 = "switchAnim1";
            public const string Appearing = "appearing";
            public const string ValueText = "valueText";
            public const string ValueTextGoldyAnim = "valueTextGoldyAnim";
            public const string MaxedOut = "maxedOut";
            public const string MaxedOutGoldyAnim = "maxedOutGoldyAnim";
            public const string GoldyBooster = "goldyBooster";
            public const string GoldyBoosterGoldyAnim = "goldyBoosterGoldyAnim";
            public const string Active = "active";
            public const string Dimmed = "dimmed";
            public const string Standard = "standard";
            public const string HurryUp = "hurryUp";
            public const string Appeare = "appeare";
            public const string Disappeare = "disappeare";
            public const string Up = "up";
        }

        public PalaceWidgetProgressUiControl(AbstractNode rootNode) : base(rootNode) {}

        /// <summary>
        /// Raised whenever the goldy multiplier button is clicked.
        /// </summary>
        public event Action OnDoubleGoldiesClicked;

        /// <summary>
        /// Nine forward segment states exist, segment0 through segment8, so forward ranks run from
        /// 0 to 8.
        /// </summary>
        public int NumberOfIndicatorSegments => 9;

        /// <summary>
        /// Exposes the booster tooltip container so other code can place tooltip content inside it.
        /// </summary>
        public ContainerNode TooltipHolder => _goldyBoosterTooltipHolder;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The ?.Invoke makes a click with no subscribers do nothing. _button must already have
            // been found by InitializeComponents.
            _button.Clicked += () =>
            {
                OnDoubleGoldiesClicked?.Invoke();
            };
        }

        public Task RunAppearingAnimationAsync(CancellationToken token)
        {
            // Posts both events at once with the same token. The returned task finishes only when
            // both posts have finished.
            return Task.WhenAll(
                _amount.PostStateMachineEventAsync("appearing", token),
                _palaceWidgetStates.PostStateMachineEventAsync("show", token)
            );
        }

        public void SetEnabledPanelMode()
        {
            // Only puts the meter back into "static". Unlike disabled mode, it sends no show event
            // to the widget root.
            GoldiesMeter_Static();
        }

        public void SetDisabledPanelMode()
        {
            // Leaving the meter in "disable" is what later makes UpdateCounterAsync skip the meter
            // animation.
            GoldiesMeter_Disable();
            PalaceWidgetStates_Show();
        }

        public void SetGoldiesMeter()
        {
            GoldiesMeterEffect_Default();
        }

        /// <summary>
        /// Builds the event name from the rank. Rank 3 with betIncreased true posts "segment3";
        /// with betIncreased false it posts "segmentReverse3". The rank is not checked here, so
        /// callers must pass a rank that names an existing state.
        /// </summary>
        public Task SetIndicatorStateAsync(int currentBetRangeRank, bool betIncreased, CancellationToken token)
        {
            if (betIncreased)
                return _meter.PostStateMachineEventAsync($"segment{currentBetRangeRank}", token);
            return _meter.PostStateMachineEventAsync($"segmentReverse{currentBetRangeRank}", token);
        }

        public void SetFirstSector()
        {
            // Jumps straight to the first segment without returning a task, for example when
            // resetting the indicator.
            Meter_Segment0();
        }

        public Task AnimateGoldiesHeapParticles(CancellationToken token)
        {
            // Awaitable form of the "anim" event. AnimDoubleGoldies sends the same event without a
            // task.
            return _goldiesMeterEffect.PostStateMachineEventAsync("anim", token);
        }

        /// <summary>
        /// Example: balance 1500 and delta 200. The counter first shows the grouped form of 1300,
        /// UpdateCounterAsync parses that as its start value and shows "+200", and the text finally
        /// becomes the grouped form of 1500.
        /// </summary>
        public async Task UpdateProgressAnimatedAsync(long balance, long delta, CancellationToken disposeToken)
        {
            // Must run first, because UpdateCounterAsync reads this text as its "from" value.
            _counterTxt.TextRenderer.Text = (balance - delta).ToCommaSeparatedString();

            // The cast narrows the long balance to int, because UpdateCounterAsync works only in
            // int.
            await UpdateCounterAsync((int)balance, disposeToken);

            // Rewrites the final value in grouped form, replacing the plain to.ToString() text
            // that UpdateCounterAsync leaves behind.
            _counterTxt.TextRenderer.Text = balance.ToCommaSeparatedString();
        }

        /// <summary>
        /// Works out the change from the number currently displayed, not from a stored field. It
        /// then starts the counter, meter and color animations together and writes the target value
        /// once all of them finish.
        /// </summary>
        public async Task UpdateCounterAsync(int to, CancellationToken cancellationToken)
        {
            // Parses in invariant culture and allows thousands separators, so comma-grouped text
            // parses. Any failure, such as empty text, counts as 0, so a target of 250 then shows
            // "+250".
            if (!int.TryParse(((ITextRenderer)_counterTxt.TextLineRenderer).Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var from))
                from = 0;

            var deltaGoldies = to - from;
            // Negative values already carry their own minus sign. Zero or positive values get "+"
            // added, so no change shows "+0".
            if (deltaGoldies < 0)
                _counterGoldiesTxt.TextRenderer.Text = $"{deltaGoldies}";
            else
                _counterGoldiesTxt.TextRenderer.Text = $"+{deltaGoldies}";
            // Started now but awaited later, so it runs alongside the other two animations.
            var goldyCounterAnimationTask = _goldiesAnimation.PostStateMachineEventAsync("anim", cancellationToken);

            var progressMeterTask = Task.CompletedTask;
            // A meter in "disable" gets no animation. Using an already completed task keeps the
            // WhenAll below the same in both cases.
            if (!_goldiesMeter.IsInState("disable"))
                progressMeterTask = _goldiesMeter.PostStateMachineEventAsync("animation", cancellationToken);

            Task changeColorAnimatingTask;

            // Chooses the flash from the current color state: "valueText" gives white, "maxedOut"
            // gives red, and any other state, including "goldyBooster", gives blue.
            if (_amountStars.IsInState("valueText"))
                changeColorAnimatingTask = WhiteColorAnimateAsync(cancellationToken);
            else if (_amountStars.IsInState("maxedOut"))
                changeColorAnimatingTask = RedColorAnimateAsync(cancellationToken);
            else
                changeColorAnimatingTask = BlueColorAnimateAsync(cancellationToken);

            // Waits for all three animations before writing the final number, so the new value
            // appears only after the animations end.
            await Task.WhenAll(goldyCounterAnimationTask, progressMeterTask, changeColorAnimatingTask);
            // Written without grouping. UpdateProgressAnimatedAsync regroups it afterwards, but a
            // direct caller keeps the plain digits.
            _counterTxt.TextRenderer.Text = to.ToString();
        }

        public void SetCurrentGoldiesAmount(int balance)
        {
            (_counterTxt.TextLineRenderer as ITextRenderer).Text = balance.ToCommaSeparatedString();
        }

        /// <summary>
        /// Each color helper first plays the flash variant of its state and then returns to the
        /// steady state. The two posts are awaited one after the other.
        /// </summary>
        private async Task WhiteColorAnimateAsync(CancellationToken token)
        {
            await _amountStars.PostStateMachineEventAsync("valueTextGoldyAnim", token);
            await _amountStars.PostStateMachineEventAsync("valueText", token);
        }

        private async Task BlueColorAnimateAsync(CancellationToken token)
        {
            await _amountStars.PostStateMachineEventAsync("goldyBoosterGoldyAnim", token);
            await _amountStars.PostStateMachineEventAsync("goldyBooster", token);
        }

        private async Task RedColorAnimateAsync(CancellationToken token)
        {
            await _amountStars.PostStateMachineEventAsync("maxedOutGoldyAnim", token);
            await _amountStars.PostStateMachineEventAsync("maxedOut", token);
        }

        /// <summary>
        /// These three steady color states are the ones UpdateCounterAsync checks when it picks a
        /// flash.
        /// </summary>
        public void ColorMaxedOut()
        {
            AmountStars_MaxedOut();
        }

        public void ColorDefault()
        {
            AmountStars_ValueText();
        }

        public void ColorDoubleGoldies()
        {
            AmountStars_GoldyBooster();
        }

        public void SetMultiplier(string multiplier)
        {
            // Only sets the ribbon text. ShowMultiplier and HideMultiplier control whether the
            // ribbon is visible.
            _ribbonTxt.TextRenderer.Text = multiplier;
        }

        public void ShowMultiplier()
        {
            // Shows the multiplier and switches the counter layout together. HideMultiplier
            // reverses both.
            GoldyMultiplier_Appeare();
            CounterStates_SwitchAnim();
        }

        public void HideMultiplier()
        {
            GoldyMultiplier_Disappeare();
            CounterStates_Default();
        }

        public void AnimDoubleGoldies()
        {
            GoldiesMeterEffect_Anim();
        }

        public void GoldyDim()
        {
            Goldy_Dimmed();
        }

        public void GoldyUndim()
        {
            Goldy_Active();
        }

        #region StateMachineMethods

        /// <summary>
        /// Each method below sends one event and returns no task, so a caller cannot wait for the
        /// transition to finish.
        /// </summary>
        public void PalaceWidgetStates_Hide()
        {
            _palaceWidgetStates.StateMachine.SendEvent<string>("hide");
        }

        public void PalaceWidgetStates_Show()
        {
            _palaceWidgetStates.StateMachine.SendEvent<string>("show");
        }

        public void PalaceWidgetStates_IntroPortrait()
        {
            _palaceWidgetStates.StateMachine.SendEvent<string>("introPortrait");
        }

        public void PalaceWidgetStates_StaticPortrait()
        {
            _palaceWidgetStates.StateMachine.SendEvent<string>("staticPortrait");
        }

        public void PalaceWidgetStates_OutroPortrait()
        {
            _palaceWidgetStates.StateMachine.SendEvent<string>("outroPortrait");
        }

        public void GoldiesMeter_Static()
        {
            _goldiesMeter.StateMachine.SendEvent<string>("static");
        }

        public void GoldiesMeter_Animation()
        {
            _goldiesMeter.StateMachine.SendEvent<string>("animation");
        }

        public void GoldiesMeter_Disable()
        {
            _goldiesMeter.StateMachine.SendEvent<string>("disable");
        }

        /// <summary>
        /// Forward segment states 0 through 8 match the nine segments reported by
        /// NumberOfIndicatorSegments.
        /// </summary>
        public void Meter_Segment0()
        {
            _meter.StateMachine.SendEvent<string>("segment0");
        }

        public void Meter_Segment1()
        {
            _meter.StateMachine.SendEvent<string>("segment1");
        }

        public void Meter_Segment2()
        {
            _meter.StateMachine.SendEvent<string>("segment2");
        }

        public void Meter_Segment3()
        {
            _meter.StateMachine.SendEvent<string>("segment3");
        }

        public void Meter_Segment4()
        {
            _meter.StateMachine.SendEvent<string>("segment4");
        }

        public void Meter_Segment5()
        {
            _meter.StateMachine.SendEvent<string>("segment5");
        }

        public void Meter_Segment6()
        {
            _meter.StateMachine.SendEvent<string>("segment6");
        }

        public void Meter_Segment7()
        {
            _meter.StateMachine.SendEvent<string>("segment7");
        }

        public void Meter_Segment8()
        {
            _meter.StateMachine.SendEvent<string>("segment8");
        }

        /// <summary>
        /// Reverse segment states run from 7 down to 0.
        /// </summary>
        public void Meter_SegmentReverse7()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse7");
        }

        public void Meter_SegmentReverse6()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse6");
        }

        public void Meter_SegmentReverse5()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse5");
        }

        public void Meter_SegmentReverse4()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse4");
        }

        public void Meter_SegmentReverse3()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse3");
        }

        public void Meter_SegmentReverse2()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse2");
        }

        public void Meter_SegmentReverse1()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse1");
        }

        public void Meter_SegmentReverse0()
        {
            _meter.StateMachine.SendEvent<string>("segmentReverse0");
        }

        public void GoldiesMeterEffect_Default()
        {
            _goldiesMeterEffect.StateMachine.SendEvent<string>("default");
        }

        public void GoldiesMeterEffect_Anim()
        {
            _goldiesMeterEffect.StateMachine.SendEvent<string>("anim");
        }

        public void CounterStates_Default()
        {
            _counterStates.StateMachine.SendEvent<string>("default");
        }

        public void CounterStates_SwitchAnim()
        {
            _counterStates.StateMachine.SendEvent<string>("switchAnim");
        }

        public void CounterStates_SwitchAnim1()
        {
            _counterStates.StateMachine.SendEvent<string>("switchAnim1");
        }

        public void Amount_Default()
        {
            _amount.StateMachine.SendEvent<string>("default");
        }

        public void Amount_Appearing()
        {
            _amount.StateMachine.SendEvent<string>("appearing");
        }

        public void AmountStars_ValueText()
        {
            _amountStars.StateMachine.SendEvent<string>("valueText");
        }

        public void AmountStars_ValueTextGoldyAnim()
        {
            _amountStars.StateMachine.SendEvent<string>("valueTextGoldyAnim");
        }

        public void AmountStars_MaxedOut()
        {
            _amountStars.StateMachine.SendEvent<string>("maxedOut");
        }

        public void AmountStars_MaxedOutGoldyAnim()
        {
            _amountStars.StateMachine.SendEvent<string>("maxedOutGoldyAnim");
        }

        public void AmountStars_GoldyBooster()
        {
            _amountStars.StateMachine.SendEvent<string>("goldyBooster");
        }

        public void AmountStars_GoldyBoosterGoldyAnim()
        {
            _amountStars.StateMachine.SendEvent<string>("goldyBoosterGoldyAnim");
        }

        public void Goldy_Active()
        {
            _goldy.StateMachine.SendEvent<string>("active");
        }

        public void Goldy_Dimmed()
        {
            _goldy.StateMachine.SendEvent<string>("dimmed");
        }

        public void TimerStates_Standard()
        {
            _timerStates.StateMachine.SendEvent<string>("standard");
        }

        public void TimerStates_HurryUp()
        {
            _timerStates.StateMachine.SendEvent<string>("hurryUp");
        }

        public void GoldyMultiplier_Default()
        {
            _goldyMultiplier.StateMachine.SendEvent<string>("default");
        }

        public void GoldyMultiplier_Appeare()
        {
            _goldyMultiplier.StateMachine.SendEvent<string>("appeare");
        }

        public void GoldyMultiplier_Disappeare()
        {
            _goldyMultiplier.StateMachine.SendEvent<string>("disappeare");
        }

        public void Button_Up()
        {
            _button.StateMachine.SendEvent<string>("up");
        }

        public void GoldiesAnimation_Default()
        {
            _goldiesAnimation.StateMachine.SendEvent<string>("default");
        }

        public void GoldiesAnimation_Anim()
        {
            _goldiesAnimation.StateMachine.SendEvent<string>("anim");
        }

        #endregion

        /// <summary>
        /// Awaitable portrait outro and intro on the widget root, posting the same events that
        /// PalaceWidgetStates_OutroPortrait and PalaceWidgetStates_IntroPortrait send.
        /// </summary>
        public Task OutroWidgetPortraitAsync(CancellationToken cancellationToken)
        {
            return _palaceWidgetStates.PostStateMachineEventAsync("outroPortrait", cancellationToken);
        }

        public Task IntroWidgetPortraitAsync(CancellationToken cancellationToken)
        {
            return _palaceWidgetStates.PostStateMachineEventAsync("introPortrait", cancellationToken);
        }

        public void SetBoosterTimerText(string text, bool useHurryUpColor)
        {
            // Picks the timer color state before writing the text, so the new text appears with
            // the chosen color.
            if (useHurryUpColor)
                TimerStates_HurryUp();
            else
                TimerStates_Standard();

            _timerTxt.TextRenderer.Text = text;
        }

        protected override void InitializeComponents()
        {
            // Lookups follow the node tree: each search runs inside a parent found on an earlier
            // line, so reordering these lines would search a node that is still null.
            _palaceWidgetStates = _sceneObject.FindById<ControlNode>("palaceWidgetStates");
            _goldiesMeter = _palaceWidgetStates.FindById<ControlNode>("goldiesMeter");
            _goldyBoosterTooltipHolder = _palaceWidgetStates.FindById<ContainerNode>("goldyBoosterTooltipHolder");
            _goldiesMeterEffect = _palaceWidgetStates.FindById<ControlNode>("goldiesMeterEffect");
            _goldyAmount = _palaceWidgetStates.FindById<RenderStatesNode>("goldyAmount");
            _goldiesAnimation = _palaceWidgetStates.FindById<ControlNode>("goldiesAnimation");
            _meter = _goldiesMeter.FindById<ControlNode>("meter");
            _counterStates = _goldyAmount.FindById<ControlNode>("counterStates");
            _goldyMultiplier = _goldyAmount.FindById<ControlNode>("goldyMultiplier");
            _amount = _counterStates.FindById<ControlNode>("amount");
            _timerStates = _counterStates.FindById<ControlNode>("timerStates");
            _button = _goldyMultiplier.FindById<ButtonNode>("button");
            _ribbon = _goldyMultiplier.FindById<ContainerNode>("ribbon");
            _amountStars = _amount.FindById<ControlNode>("amountStars");
            _timerTxt = _timerStates.FindById<BitmapTextNode>("timerTxt");
            _ribbonTxt = _ribbon.FindById<BitmapTextNode>("ribbonTxt");
            _counterTxt = _amountStars.FindById<BitmapTextNode>("counterTxt");
            _goldy = _amountStars.FindById<ControlNode>("goldy");
            _counterGoldiesTxt = _amountStars.FindById<BitmapTextNode>("counterGoldiesTxt");


            // Called after this class's own fields are assigned.
            base.InitializeComponents();
        }
    }
}
