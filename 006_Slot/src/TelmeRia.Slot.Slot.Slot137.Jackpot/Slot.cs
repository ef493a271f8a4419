/*
 * Provides the jackpot info tooltip and the component that creates it. The tooltip closes itself
 * after a set time. The component also writes the mega jackpot bet into the tooltip text. Showing
 * the tooltip opens it and starts a timer driven by the game's frame pulse. When the timer
 * elapses, the touch-up handler is invoked. Building the hide action stops and detaches the timer.
 */
using TelmeRia.Slot.Slot.Slot137;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Common.Denomination;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Utils.Machines;
using TelmeRia.Core.BaseGame;

namespace TelmeRia.Slot.Slot.Slot137.Jackpot
{
    class Slot137InfoTooltip : TelmeRia.Shared.Slot.Components.InfoTooltip.InfoTooltip
    {
        private readonly int _tooltipHideTime;
        
        private Monosyne.GameTimer _hideTimer;

        /// <summary>
        /// tooltipHideTime is the length passed to GameTimer, 10000 by default.
        /// </summary>
        public Slot137InfoTooltip(Monosyne.Game game, AbstractButtonNode button, ControlNode scene, CheatArea.Area.AbstractTouchArea touchArea, int tooltipHideTime = 10000) : base(game,
                button, scene, touchArea, "show", "hide")
        {
            _tooltipHideTime = tooltipHideTime;
        }

        public override void ShowTooltip()
        {
            Open();
            // Each show creates a new timer. StopTimer clears it on the hide path.
            StartTimer();
        }

        private void StartTimer()
        {
            _hideTimer = new Monosyne.GameTimer(_tooltipHideTime, _game.FramePulse);
            _hideTimer.Elapsed += OnTimer;
            _hideTimer.Start();
        }

        private void OnTimer()
        {
            // Calls the same handler a touch release would, with null arguments.
            TouchPanelOnUp(null, null);
        }

        private void StopTimer()
        {
            // Returns early when no timer is set, so a second hide does nothing extra here.
            if (_hideTimer == null)
                return;

            _hideTimer.Stop();
            _hideTimer.Elapsed -= OnTimer;
            _hideTimer = null;
        }

        protected override AbstractIntervalAction GetTooltipHideAction()
        {
            StopTimer();
            return base.GetTooltipHideAction();
        }
    }

    class Slot137JackpotTooltipComponent : Slot137BaseJackpotTooltipComponent
    {
        protected readonly IDenominationHelper _denominationHelper;

        /// <summary>
        /// The tooltip shows on start only when the current response has neither free spins nor
        /// re-spins.
        /// </summary>
        protected override bool ShowOnStartCondition => GameStateMachine.Stop.CurrentResponse.FreeSpins.Count == 0 && GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0;

        public Slot137JackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, IDenominationHelper denominationHelper) : base(touchAreaProvider)
        {
            _denominationHelper = denominationHelper;
        }

        public override void Initialize()
        {
            base.Initialize();

            var tooltip = MachineEnvironment.SlotScene.BfSearch<AbstractNode>(TooltipId);
            SetTooltipDenomination(tooltip);
        }

        protected override Task<TelmeRia.Shared.Slot.Components.InfoTooltip.InfoTooltip> CreateTooltipAsync(AbstractButtonNode button,
            ControlNode tooltip)
        {
            return Task.FromResult<TelmeRia.Shared.Slot.Components.InfoTooltip.InfoTooltip>(new Slot137InfoTooltip(MachineEnvironment.Game, button, tooltip, TouchAreaProvider.TouchArea, 10000));
        }

        protected virtual void SetTooltipDenomination(AbstractNode tooltip)
        {
            var denomination = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.GetLastDenomination();
            var denominationBetValue = MachineEnvironment.BetManager.GetBetValue(denomination);
            // For example, a denomination bet value of 0.5 with 40 lines gives 20, shown as "$"
            // plus its comma-separated form.
            var megaJackpotBet = denominationBetValue * MachineEnvironment.BetManager.LinesCount;

            tooltip.FindById<BitmapTextNode>("tooltip_txt").TextRenderer.Text = "$" + megaJackpotBet.ToCommaSeparatedString();
        }
    }
}
