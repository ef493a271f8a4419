/*
 * Drives the slot footer's buttons and texts from the game's state. PostConstruction wires the
 * paytable, line and bet buttons so each press sends a message through the event aggregator, and
 * collects them in _controls. SetFooterOptions must come next: it picks the layout and creates
 * _spinButton, whose click and long click feed DoClick and DoLongClick, and every state method
 * reads that view. ToIdleSpin, ToBusySpin, ToIdleStop, ToBusyStop and ToSkip set _isSpin or
 * _isSkip, which decide whether a click sends a spin, stop or skip message, and most of them also
 * switch the bet controls through EnableControls. The free-spin, re-spin and auto-spin flags limit
 * those enables and the pays-both-ways box, a held-idle flag lets TakesNoSpin defer ToIdleSpin
 * until ReleaseIdleSpin, and a cancellation source times the max-bet tooltip.
 */
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Footer;
using TelmeRia.Shared.Slot.Footer.FreeSpin;
using TelmeRia.Slot.Events;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.Footer.SpinButtons;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.MaxBetViews;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.Utils.Machines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static TelmeRia.Shared.Utils;
using BetEvents = TelmeRia.Slot.Events.BetEvents;
using SkipEvents = TelmeRia.Slot.Events.SkipEvents;

namespace TelmeRia.Slot.Footer
{
    public class SpinStopFooter : IFooter, IPostConstructionWithParameter<ISlotFooter>, IDisposableExt, IListener<UpgradeButtonPressed>
    {
        /// <summary>
        /// Both events start with empty handlers, so Dispose and EnableControls can raise them
        /// without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<bool> ControlsEnabled = a => { };

        /// <summary>
        /// These two have no default handler and are raised with ?. instead.
        /// </summary>
        public event Action OnSkipPressed;
        public event Action<bool> OnBigButtonsEnableChanged;

        /// <summary>
        /// Stays a no-op until ShowMaxBetTooltip sets it. Once run, it resets itself to a no-op, so
        /// a second call does not hide the tooltip again.
        /// </summary>
        private Action _hideInfoAction = () => { };

        /// <summary>
        /// Buttons that EnableControls switches as a group. The max-lines and spin buttons are not
        /// in it; they are driven through _maxBetView and _spinButton.
        /// </summary>
        protected readonly List<ButtonNode> _controls = new List<ButtonNode>();
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
        protected SpinButtonView _spinButton;
        protected MaxBetView _maxBetView;
        protected bool _isInAutoSpin;
        protected bool _isInFreeSpin;
        protected bool _isInReSpin;
        /// <summary>
        /// True only after ToIdleSpin. DoClick sends SpinPressed while it is true and StopPressed
        /// otherwise.
        /// </summary>
        protected bool _isSpin;
        /// <summary>
        /// Set by ToSkip and cleared by the next spin or max-lines click, which then acts as a
        /// skip.
        /// </summary>
        protected bool _isSkip;

        private bool _isDisposed;
        /// <summary>
        /// Fixed at construction and chooses the auto-spin button view in SetFooterOptions, unlike
        /// _isInAutoSpin, which tracks whether auto spins are running.
        /// </summary>
        private bool _isAutoSpins;
        /// <summary>
        /// Last state sent to the pays-both-ways box, so SetPaysBothWaysEnable can skip repeated
        /// values.
        /// </summary>
        private bool _isPaysBothWaysEnabled;
        private FooterType _footerType;
        /// <summary>
        /// Last counter values, cached so that a strategy set later can show them straight away.
        /// </summary>
        private int _lastFreeSpinsValue;
        private long _lastTotalFreeSpinsValue;
        private IFreeSpinsPanelStrategy _freeSpinsPanelStrategy;

        protected long _totalBet;
        protected long _maxBet;

        /// <summary>
        /// Replaced on each tooltip show. Cancelling it stops the pending auto-hide; a long spin,
        /// reel acceleration and Dispose all cancel it.
        /// </summary>
        private CancellationTokenSource _tooltipDisplayingCts;
        /// <summary>
        /// Milliseconds the max-bet tooltip stays up before it hides itself, here 4 seconds.
        /// </summary>
        private const int TooltipShowDelay = 4_000;

        public ISlotFooter SlotFooter { get; protected set; }
        public bool IsDisposed { get; private set; }
        public bool IsFreeSpins => _isInFreeSpin;
        public bool IsReSpins => _isInReSpin;
        public bool IsAutoSpins => _isInAutoSpin;

        /// <summary>
        /// Virtual, so SetFreeSpinsPanelStrategy enables a new strategy's panel through any
        /// override.
        /// </summary>
        public virtual bool IsFreeSpinCounterEnabled => _isInFreeSpin;
        public bool IsCustomFreeSpinsCounter { get; set; }

        /// <summary>Whether the game takes no spin now (FooterComponent: while its free spins start, run or end, or its re-spins
        /// run or end): ToIdleSpin then leaves the spin button disabled, until ReleaseIdleSpin.</summary>
        public Func<bool> TakesNoSpin { get; set; }

        /// <summary>
        /// Records an idle state that was refused or held, so ReleaseIdleSpin can replay ToIdleSpin
        /// once.
        /// </summary>
        private bool _idleSpinHeld;

        /// <summary>
        /// Asked on every use, not cached.
        /// </summary>
        protected bool IsLacActive => _faceliftFeatureChecker.FaceliftEnabled();

        public SpinStopFooter(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker)
        {
            _isAutoSpins = autoSpinEnabled;
            _eventAggregator = eventAggregator;
            _faceliftFeatureChecker = faceliftFeatureChecker;
        }

        /// <summary>
        /// SlotFooter is assigned first because the button setup and the strategy's SetSlotFooter
        /// both read it. The strategy is installed before the listener subscription, and at this
        /// point it receives the cached counters, still zero.
        /// </summary>
        public virtual void PostConstruction(ISlotFooter footer)
        {
            SlotFooter = footer;
            InitializeComponents(footer);
            InitializeLinesButtons(footer);
            InitializeBetButtons(footer);
            SetFreeSpinsPanelStrategy(new DefaultFreeSpinsPanelStrategy());
            Subscribe();
        }

        protected void InitializeComponents(ISlotFooter footer)
        {
            footer.PaytableButton.Clicked += () => _eventAggregator.SendMessageAsync<PaytablePressed>();

            // The skin button is optional; the paytable button is used without a check.
            if (footer.SkinButton != null)
                _controls.Add(footer.SkinButton);

            footer.PaytableButton.AddGameControlHandler(GameButton.Options);
            _controls.Add(footer.PaytableButton);
        }

        /// <summary>
        /// The line buttons are optional. For each, the first handler sends the ...Max message and
        /// the second the single-step one.
        /// </summary>
        protected virtual void InitializeLinesButtons(ISlotFooter footer)
        {
            var context = footer.RootComponent.Game.Platform.GameThreadEnvironment.SynchronizationContext;

            if (footer.LinesIncreaseButton != null)
            {
                footer.LinesIncreaseButton.AddBtnPressHandlers(
                    () => _eventAggregator.SendMessageAsync<LinesIncreaseMaxPressed>(),
                    () => _eventAggregator.SendMessageAsync<LinesIncreasePressed>());

                footer.LinesIncreaseButton.AddGameControlHandler(GameButton.IncereaseLines);
                _controls.Add(footer.LinesIncreaseButton);
            }

            if (footer.LinesDecreaseButton != null)
            {
                footer.LinesDecreaseButton.AddBtnPressHandlers(
                    () => _eventAggregator.SendMessageAsync<LinesDecreaseMaxPressed>(),
                    () => _eventAggregator.SendMessageAsync<LinesDecreasePressed>());

                footer.LinesDecreaseButton.AddGameControlHandler(GameButton.DecreaseLines);
                _controls.Add(footer.LinesDecreaseButton);
            }
        }

        /// <summary>
        /// The bet buttons and the max-lines button are used without null checks. A max-lines click
        /// goes to OnMaxLinesClicked.
        /// </summary>
        protected void InitializeBetButtons(ISlotFooter footer)
        {
            _maxBetView = new MaxBetView(footer.MaxLinesButton);
            _maxBetView.Init(OnMaxLinesClicked, GameButton.MaxLines);

            var context = footer.RootComponent.Game.Platform.GameThreadEnvironment.SynchronizationContext;
            // The max actions come from virtual getters, which receive the button, so a subclass
            // can swap them per button.
            footer.BetIncreaseButton.AddBtnPressHandlers(GetBetIncreaseMaxAction(footer.BetIncreaseButton), OnIncreaseClicked);
            footer.BetIncreaseButton.AddGameControlHandler(GameButton.IncreaseBet);
            _controls.Add(footer.BetIncreaseButton);

            footer.BetDecreaseButton.AddBtnPressHandlers(GetBetDecreaseMaxAction(footer.BetDecreaseButton), OnDecreaseClicked);
            footer.BetDecreaseButton.AddGameControlHandler(GameButton.DecreaseBet);
            _controls.Add(footer.BetDecreaseButton);
        }

        private void Subscribe()
        {
            _eventAggregator.AddListener(this);
        }

        private void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
        }

        protected virtual void OnIncreaseClicked()
        {
            _eventAggregator.SendMessageAsync<BetIncreasePressed>();
        }

        protected virtual void OnDecreaseClicked()
        {
            _eventAggregator.SendMessageAsync<BetDecreasePressed>();
        }

        protected virtual void OnBetIncreaseMaxPressed()
        {
            _eventAggregator.SendMessageAsync<BetIncreaseMaxPressed>();
        }

        protected virtual void OnBetDecreasedMaxPressed()
        {
            _eventAggregator.SendMessageAsync<BetDecreaseMaxPressed>();
        }

        /// <summary>
        /// Forwards the upgrade state unchanged into a MoveToNextBet message.
        /// </summary>
        protected virtual void OnUpgradeButtonClicked(int state)
        {
            _eventAggregator.SendMessageAsync<BetEvents.MoveToNextBet>(new BetEvents.MoveToNextBet(state));
        }

        protected virtual Action GetBetIncreaseMaxAction(ButtonNode button)
        {
            return OnBetIncreaseMaxPressed;
        }

        protected virtual Action GetBetDecreaseMaxAction(ButtonNode button)
        {
            return OnBetDecreasedMaxPressed;
        }

        /// <summary>
        /// A pending skip takes priority: the click only skips. Otherwise the click resets the
        /// upgrade tooltip, hides the pays box and sends a spin or a stop depending on _isSpin.
        /// </summary>
        protected virtual void DoClick()
        {
            if (OnSkipClicked())
                return;

            SlotFooter.UpgradeBtnTooltip_Default();

            // Sends "hide" to the box, unless it is already off or a free spin or re-spin is
            // running.
            SetPaysBothWaysEnable(false, true);

            if (_isSpin)
            {

                _eventAggregator.SendMessageAsync<SpinPressed>();
            }
            else
            {
                _eventAggregator.SendMessageAsync<StopPressed>();
            }
        }

        /// <summary>
        /// Clears _isSkip first, so a second click is handled as a normal click. It also disables
        /// the max-bet view, the upgrade button and the spin button, sends Triggered, then raises
        /// OnSkipPressed. Returning true tells the caller to stop.
        /// </summary>
        private bool OnSkipClicked()
        {
            if (_isSkip)
            {
                _isSkip = false;
                _maxBetView.Enable(false);
                SlotFooter.SetUpgradeButtonTouchable(false);

                _spinButton.ToDisabledSkip();

                _eventAggregator.SendMessageAsync<SkipEvents.Triggered>();
                OnSkipPressed?.Invoke();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only sends LongSpinPressed from idle spin outside free and re-spins. The tooltip timer
        /// is cancelled and the tooltip hidden first. In any other state the long click only hides
        /// the pays box and resets the upgrade tooltip.
        /// </summary>
        protected void DoLongClick()
        {
            SetPaysBothWaysEnable(false, true);

            SlotFooter.UpgradeBtnTooltip_Default();
            if (_isSpin && !_isInFreeSpin && !_isInReSpin)
            {
                _tooltipDisplayingCts?.Cancel();
                _hideInfoAction();
                _eventAggregator.SendMessageAsync<LongSpinPressed>();
            }
        }

        /// <summary>
        /// Stores the type for EnableControls. WithoutLines hides the line buttons only while the
        /// facelift is off; with it on, EnableControlsWithoutLines keeps them disabled instead.
        /// </summary>
        public void SetFooterOptions(FooterType footerType)
        {
            _footerType = footerType;

            switch (footerType)
            {
                case FooterType.Multiplier:
                    SlotFooter.InterfaceStates_Multiplier();
                    SlotFooter.WinFolderStates_Multiplier();
                    break;

                case FooterType.BigButtons:
                    SlotFooter.InterfaceStates_Bigbet();
                    SlotFooter.WinFolderStates_Bigbet();
                    break;

                case FooterType.WithoutLines:
                    if (!IsLacActive)
                        LineButtonsHide();
                    break;
            }

            // The constructor flag picks the view, and the click handlers are attached to
            // whichever view is built.
            _spinButton = _isAutoSpins
                ? CreateAutoSpinButtonView(SlotFooter.SpinButton)
                : CreateSpinButtonView(SlotFooter.SpinButton);

            _spinButton.Click += DoClick;
            _spinButton.LongClick += DoLongClick;
        }

        /// <summary>
        /// The new strategy at once gets the footer, the enabled state and the cached counter. For
        /// example, after SetFreeSpinsCounter(3, 10), a strategy swapped in mid-round shows 3 of
        /// 10. The multiplier is not cached, so it is not passed again here.
        /// </summary>
        public void SetFreeSpinsPanelStrategy(IFreeSpinsPanelStrategy freeSpinsPanelStrategy)
        {
            _freeSpinsPanelStrategy = freeSpinsPanelStrategy;
            _freeSpinsPanelStrategy.SetSlotFooter(SlotFooter);

            _freeSpinsPanelStrategy.EnableFreeSpins(IsFreeSpinCounterEnabled);
            _freeSpinsPanelStrategy.UpdateFreeSpinsCounter(_lastFreeSpinsValue, _lastTotalFreeSpinsValue);
        }

        /// <summary>
        /// In the skip state this click also skips, which is why ToSkip enables the max-bet view.
        /// Otherwise the message carries _isSpin and the footer type.
        /// </summary>
        protected virtual void OnMaxLinesClicked()
        {
            if (OnSkipClicked())
                return;

            _eventAggregator.SendMessageAsync<MaxLinesPressed>(new MaxLinesPressed(_isSpin, _footerType));
        }

        protected virtual SpinButtonView CreateSpinButtonView(ButtonNode button)
        {
            return new SpinButtonView(button);
        }

        protected virtual SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new AutoSpinButtonView(button, _eventAggregator);
        }

        private void LineButtonsHide()
        {
            SceneObjectHide(SlotFooter.LinesIncreaseButton);
            SceneObjectHide(SlotFooter.LinesDecreaseButton);
        }

        /// <summary>
        /// Does nothing for a missing button. Otherwise it hides and disables the button.
        /// </summary>
        private void SceneObjectHide(AbstractButtonNode sceneObject)
        {
            if (sceneObject == null)
                return;

            sceneObject.SetVisibility(false);
            sceneObject.Disabled = true;
        }

        /// <summary>
        /// Ignores a repeated value and any call during free or re-spins, and the flag is only
        /// stored once those checks pass. Enabling sends "show". Disabling sends "hide" when
        /// isNeedHide is set and "default" otherwise.
        /// </summary>
        public void SetPaysBothWaysEnable(bool enable, bool isNeedHide = false)
        {
            if (_isPaysBothWaysEnabled == enable || _isInFreeSpin || _isInReSpin)
                return;

            _isPaysBothWaysEnabled = enable;
            // The box is looked up by id on each call. If there is no box or state machine, the
            // flag is still updated.
            var paysBoxNode = SlotFooter.RootComponent.FindById<ControlNode>("pays_both_ways_box");
            if (paysBoxNode?.StateMachine != null)
            {
                var state = enable ? "show" : isNeedHide ? "hide" : "default";
                paysBoxNode.StateMachine.SendEvent(new ParamEvent<string>(state));
            }
        }

        /// <summary>
        /// Only records the flag, which ToIdleSpin, DoLongClick and SetPaysBothWaysEnable read
        /// later.
        /// </summary>
        public void SetReSpinMode(bool enable)
        {
            _isInReSpin = enable;
        }

        public virtual void SetAdditionalFreeSpinsMode(bool enable)
        {
        }

        public virtual void SetTotalWin(long totalWin)
        {
        }

        public virtual void SetInitMultiplierCount(int count)
        {
        }

        /// <summary>
        /// Takes effect at the next ToIdleSpin, which keeps bet controls disabled while the flag is
        /// set.
        /// </summary>
        public virtual void SetAutoSpinMode(bool enable)
        {
            _isInAutoSpin = enable;
        }

        /// <summary>
        /// The flag is stored before the null check, so it holds even before PostConstruction or
        /// after Dispose. When enabling, the SetPaysBothWaysEnable call returns early because
        /// _isInFreeSpin is already true. When disabling, it resets a shown box to "default".
        /// </summary>
        public virtual void SetFreeSpinMode(bool enable)
        {
            _isInFreeSpin = enable;

            if (SlotFooter == null)
                return;

            _freeSpinsPanelStrategy.EnableFreeSpins(enable);

            SetPaysBothWaysEnable(false, false);
        }

        /// <summary>
        /// Switches the indicator between the pick state and the empty state; does nothing without
        /// a footer.
        /// </summary>
        public void SetScatterMode(bool enable)
        {
            if (SlotFooter == null)
                return;

            if (enable)
            {
                SlotFooter.Indicator_Pickstuff();
            }
            else
            {
                SlotFooter.Indicator_Empty();
            }
        }

        public void SetScatterInfo(string info)
        {
            SlotFooter.InfoText.TextRenderer.Text = info;
        }

        /// <summary>
        /// Caches the counters for a later strategy swap, then forwards them with the multiplier.
        /// </summary>
        public virtual void SetFreeSpinsCounter(int counter, long totalFreeSpins, int increasingFreeSpinMultiplier = 1)
        {
            _lastFreeSpinsValue = counter;
            _lastTotalFreeSpinsValue = totalFreeSpins;
            _freeSpinsPanelStrategy.UpdateFreeSpinsCounter(counter, totalFreeSpins, increasingFreeSpinMultiplier);
        }

        /// <summary>
        /// If TakesNoSpin says the game takes no spin, this only marks the hold and leaves the
        /// button as it is. Otherwise it enables the spin button; bet controls, max bet and upgrade
        /// are enabled only outside free, auto and re-spins.
        /// </summary>
        public virtual void ToIdleSpin()
        {
            if (TakesNoSpin?.Invoke() == true)
            {
                _idleSpinHeld = true;
                return;
            }

            _isSpin = true;

            _spinButton.ToEnabledSpin();
            // For example, with auto spins running the spin button is enabled but enable is false,
            // so the bet buttons stay disabled.
            var enable = !_isInFreeSpin && !_isInAutoSpin && !_isInReSpin;
            _maxBetView.Enable(enable);
            SlotFooter.SetUpgradeButtonTouchable(enable);

            EnableControls(enable);
        }

        /// <summary>The game goes where it takes no spin: the spin button is disabled until ReleaseIdleSpin.</summary>
        public void HoldIdleSpin()
        {
            // Set before ToBusySpin, which returns early without a footer, so the hold is recorded
            // either way.
            _idleSpinHeld = true;
            ToBusySpin();
        }

        /// <summary>The game takes a spin again: the footer goes idle where it was held.</summary>
        public void ReleaseIdleSpin()
        {
            // Replays only a recorded hold. ToIdleSpin checks TakesNoSpin again, so if the game
            // still takes no spin the hold is set again.
            if (_idleSpinHeld)
            {
                _idleSpinHeld = false;
                ToIdleSpin();
            }
        }

        /// <summary>
        /// BigButtons has its own path, WithoutLines and Multiplier share one, and every other type
        /// enables all of _controls. Listeners then get ControlsEnabled and a
        /// SlotFooterEnableControls message sent with SendMessage, not the async send that the
        /// button presses use.
        /// </summary>
        public void EnableControls(bool enable)
        {
            switch (_footerType)
            {
                case FooterType.BigButtons:
                    EnableControlsWithBigButtons(enable);
                    break;

                case FooterType.WithoutLines:
                case FooterType.Multiplier:
                    EnableControlsWithoutLines(enable);
                    break;

                default:
                    EnableControlsWithDefault(enable);
                    break;
            }

            ControlsEnabled(enable);
            _eventAggregator.SendMessage(new SlotEvents.SlotFooterEnableControls(enable));
        }

        protected void EnableControlsWithBigButtons(bool enable)
        {
            // The bet buttons are left out of the loop because they are set directly below,
            // together with their big-bet visual states.
            var controlsExceptBetButtons = _controls.Except(new[] { SlotFooter.BetIncreaseButton, SlotFooter.BetDecreaseButton });
            foreach (var control in controlsExceptBetButtons)
            {
                EnableControl(control, enable);
            }

            SlotFooter.BetIncreaseButton.Disabled = !enable;
            SlotFooter.BetDecreaseButton.Disabled = !enable;

            if (enable)
            {
                SlotFooter.BetButton_Upbigbet();
                SlotFooter.BetDecreaseButton_Upbigbet();
            }
            else
            {
                SlotFooter.BetButton_Disbigbet();
                SlotFooter.BetDecreaseButton_Disbigbet();
            }

            OnBigButtonsEnableChanged?.Invoke(enable);
        }

        protected void EnableControlsWithoutLines(bool enable)
        {
            // With the facelift on, the line buttons stay disabled even when enable is true, and
            // everything else follows enable. With it off, this is the same as the default path.
            if (IsLacActive)
            {
                var controlsExceptLinesButtons = _controls.Except(new[] { SlotFooter.LinesIncreaseButton, SlotFooter.LinesDecreaseButton });
                foreach (var control in controlsExceptLinesButtons)
                {
                    EnableControl(control, enable);
                }

                EnableControl(SlotFooter.LinesIncreaseButton, false);
                EnableControl(SlotFooter.LinesDecreaseButton, false);
            }
            else
            {
                EnableControlsWithDefault(enable);
            }
        }

        protected void EnableControlsWithDefault(bool enable)
        {
            foreach (var control in _controls)
            {
                EnableControl(control, enable);
            }
        }

        /// <summary>
        /// Returns early without a footer, so it does nothing once Dispose has cleared SlotFooter.
        /// It disables the spin button, max bet, upgrade and all controls.
        /// </summary>
        public virtual void ToBusySpin()
        {
            if (SlotFooter == null)
                return;

            _isSpin = false;

            _spinButton.ToDisabledSpin();
            _maxBetView.Enable(false);
            SlotFooter.SetUpgradeButtonTouchable(false);

            EnableControls(false);
        }

        /// <summary>
        /// Leaves the stop button enabled, so a click sends StopPressed; everything else is
        /// disabled.
        /// </summary>
        public virtual void ToIdleStop()
        {
            _isSpin = false;
            _spinButton.ToEnabledStop();
            _maxBetView.Enable(false);
            SlotFooter.SetUpgradeButtonTouchable(false);

            EnableControls(false);
        }

        /// <summary>
        /// Does not call EnableControls, so the bet controls keep their state. Max bet and upgrade
        /// are enabled because a max-lines click also skips.
        /// </summary>
        public virtual void ToSkip()
        {
            _isSpin = false;
            _isSkip = true;

            _spinButton.ToEnabledSkip();
            _maxBetView.Enable(true);
            SlotFooter.SetUpgradeButtonTouchable(true);
        }

        /// <summary>
        /// Clears the flag only; the button keeps its skip look.
        /// </summary>
        public void DisableSkip()
        {
            _isSkip = false;
        }

        /// <summary>
        /// Like ToIdleStop, but the stop button is disabled as well.
        /// </summary>
        public virtual void ToBusyStop()
        {
            _isSpin = false;

            _spinButton.ToDisabledStop();
            _maxBetView.Enable(false);
            SlotFooter.SetUpgradeButtonTouchable(false);

            EnableControls(false);
        }

        public virtual void SetBet(long bet)
        {
            if(SlotFooter.BetText != null)
                SlotFooter.BetText.TextRenderer.Text = bet.ToCommaSeparatedString();
        }

        /// <summary>
        /// With the facelift on, the footer takes the value and the max-bet toggle is recomputed.
        /// With it off, the total-bet text is written directly.
        /// </summary>
        public virtual void SetTotalBet(long totalBet)
        {
            _totalBet = totalBet;
            if (IsLacActive)
            {
                SlotFooter.SetTotalBet(totalBet);
                UpdateMaxBetButtonToggleState();
            }
            else
            {
                SlotFooter.TotalBetText.TextRenderer.Text = _totalBet.ToCommaSeparatedString();
            }
        }

        public void SetMaxBetValue(long maxBet)
        {
            _maxBet = maxBet;
            if (IsLacActive)
                UpdateMaxBetButtonToggleState();
        }

        /// <summary>
        /// The toggle is on once the total reaches the max. For example, total 500 and max 500
        /// turns it on, and 400 turns it off. Before SetMaxBetValue, _maxBet is 0, so any
        /// non-negative total turns it on.
        /// </summary>
        protected virtual void UpdateMaxBetButtonToggleState()
        {
            _maxBetView.SetToggleState(_totalBet >= _maxBet);
        }

        public void SetLinesCount(long count)
        {
            if (SlotFooter.LinesText != null)
                SlotFooter.LinesText.TextRenderer.Text = count.ToString();
        }

        public virtual void SetWin(long win, long freeSpinsAmount = 0)
        {
            // FixTextScale runs after the text changes so the new length is fitted.
            if (SlotFooter?.WinText != null)
            {
                SlotFooter.WinText.TextRenderer.Text = win.ToCommaSeparatedString();
                SlotFooter.WinText.FixTextScale();
            }
        }

        public virtual void ResetWin()
        {
            SlotFooter.WinText.TextRenderer.Text = "0";
        }

        public virtual void SetBalance(long balance)
        {
            // Looked up by id on each call; does nothing when the scene has no such node.
            var balanceText = SlotFooter.RootComponent.FindById<BitmapTextNode>("balance_text");
            if (balanceText != null)
            {
                balanceText.TextRenderer.Text = balance.ToCommaSeparatedString();
                balanceText.FixTextScale();
            }
        }

        /// <summary>
        /// Stops the pending auto-hide and hides the tooltip right away.
        /// </summary>
        public virtual void OnReelsAccelerate()
        {
            _tooltipDisplayingCts?.Cancel();
            _hideInfoAction();
        }

        /// <summary>
        /// Returns false when the scene has no tooltip. Before showing it, the total-bet text is
        /// copied into the coins text when both exist.
        /// </summary>
        public bool ShowInfoMessage(string eventName = "show")
        {
            if (SlotFooter.MaxBetTooltip == null)
                return false;

            if (SlotFooter.CoinsText != null && SlotFooter.TotalBetText != null)
                SlotFooter.CoinsText.TextRenderer.Text = SlotFooter.TotalBetText.TextRenderer.Text;

            ShowMaxBetTooltip(eventName);
            return true;
        }

        private void ShowMaxBetTooltip(string eventName)
        {
            SlotFooter.MaxBetTooltip.StateMachine.SendEvent(new ParamEvent<string>(eventName));
            HideWithDelay();
            // Lets an early hide, from a long spin or reel acceleration, close this tooltip once.
            _hideInfoAction = () =>
            {
                SlotFooter?.HideMaxBetTooltip();
                _hideInfoAction = () => { };
            };
        }

        /// <summary>
        /// Each call cancels the previous timer, so only the latest show hides on its own. For
        /// example, a show at 0s and another at 3s hide the tooltip at 7s. A cancelled wait skips
        /// the hide in finally, because whoever cancelled it handles the hide.
        /// </summary>
        private async void HideWithDelay()
        {
            _tooltipDisplayingCts?.Cancel();
            _tooltipDisplayingCts = new CancellationTokenSource();
            var token = _tooltipDisplayingCts.Token;
            try
            {
                await GameTimer.Wait(TimeSpan.FromMilliseconds(TooltipShowDelay), SlotFooter?.RootComponent.Game.FramePulse, token);
            }
            catch (OperationCanceledException) { }
            finally
            {
                if (!token.IsCancellationRequested)
                    SlotFooter?.HideMaxBetTooltip();
            }
        }

        /// <summary>
        /// Adds to the current position, so offsets accumulate over calls.
        /// </summary>
        public virtual void MoveIndicator(Vector2D offset)
        {
            SlotFooter.BorderIndicator.TransformModel.Position += offset;
        }

        public void ShowChestButtonToolTip()
        {
            SlotFooter.UpgradeBtnTooltip_Show();
        }

        public void SetUpgradeButtonVisibility(bool isChestButtonEnable)
        {
            SlotFooter.SetUpgradeButtonVisibility(isChestButtonEnable);
        }

        /// <summary>
        /// During free spins the tooltip is reset and the upgrade button made untouchable;
        /// otherwise it is made touchable again.
        /// </summary>
        public void SetUpgradeButtonFreeSpinMode(bool isFreeSpin)
        {
            if (isFreeSpin)
            {
                SlotFooter.UpgradeBtnTooltip_Default();
                SlotFooter.SetUpgradeButtonTouchable(false);
            }
            else
            {
                SlotFooter.SetUpgradeButtonTouchable(true);
            }
        }

        /// <summary>
        /// Deinitializes the scene root, then removes this listener.
        /// </summary>
        public void Unload()
        {
            SlotFooter?.RootComponent.Deinitialize();
            Unsubscribe();
        }

        /// <summary>
        /// IsDisposed and Disposing come first, while SlotFooter is still set. Nulling SlotFooter
        /// afterwards makes the null-checking methods no-ops. The spin handlers are detached before
        /// the view is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            IsDisposed = true;
            Disposing();

            _tooltipDisplayingCts?.Cancel();
            SlotFooter?.Dispose();
            SlotFooter = null;

            if (_spinButton != null)
            {
                _spinButton.Click -= DoClick;
                _spinButton.LongClick -= DoLongClick;
                _spinButton.Dispose();
            }

            RemoveAllGameControlHandlers();
        }

        /// <summary>
        /// Only vertical-orientation presses move to the next bet.
        /// </summary>
        public void Handle(UpgradeButtonPressed message)
        {
            if (message.Orientation == GameOrientation.Vertical)
                OnUpgradeButtonClicked(message.State);
        }
    }
}
