/*
 * Keeps the footer's bet display in step with the game state. During super free spins it shows the
 * average bet times the line count; otherwise it shows the bet manager's total feature value. The
 * value is recalculated through SetFooterBet when the state machine triggers
 * stop-to-begin-free-spin, when end-of-free-spins exits, and when a Recovery message arrives. The
 * End message clears the average bet. Every handler writes through the footer captured in
 * CreateFooter, so that method must have run before any of them fire.
 */
using Monosyne.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot223
{
    internal class Slot223FooterComponent : FooterWithGameStateMachine<Slot223Footer>
    {
        #region Fields

        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        /// <summary>
        /// Assigned in CreateFooter and null until then; all bet updates go through it.
        /// </summary>
        private Slot223Footer _footerWithAverageBet;

        #endregion

        #region .ctor

        public Slot223FooterComponent(IGameStateMachine<SpinResponse> stateMachine, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _stateMachine = stateMachine;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the last response had free spins and the current response's GameStage is
        /// non-zero. Stage 0 matches RegularFreeSpinsGameStage in Slot223Constants, while
        /// Tier0GameStage 1 counts as super free spins.
        /// </summary>
        private bool IsSuperFreeSpins => LastResponse.FreeSpins.Count > 0 && CurrentResponse.GameStage != 0;

        #endregion

        #region Methods

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            // The cast requires the base factory to produce a Slot223Footer; any other type throws
            // InvalidCastException.
            return _footerWithAverageBet = (Slot223Footer) base.CreateFooter(context, footerScene);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Both handlers recalculate the footer bet from the current response.
            _stateMachine.GetStopToBeginFreeSpin().Triggered += OnFreeSpinsStarted;
            _stateMachine.GetEndOfFreeSpins().Exited += OnFreeSpinsEnded;
        }

        public override void Unsubscribe()
        {
            // These handlers are detached before the base unsubscribes, the reverse of Subscribe.
            _stateMachine.GetStopToBeginFreeSpin().Triggered -= OnFreeSpinsStarted;
            _stateMachine.GetEndOfFreeSpins().Exited -= OnFreeSpinsEnded;
            base.Unsubscribe();
        }

        private void OnFreeSpinsStarted(Event e)
        {
            SetFooterBet(CurrentResponse);
        }

        private void OnFreeSpinsEnded()
        {
            SetFooterBet(CurrentResponse);
        }

        public override void Handle(Recovery message)
        {
            base.Handle(message);
            // The base handler runs first, so the bet is taken from the recovered response.
            SetFooterBet(CurrentResponse);
        }

        public override void Handle(End message)
        {
            // The average bet shown in the footer is cleared before the base handles the end
            // message.
            _footerWithAverageBet.SetAverageBet(0d);
            base.Handle(message);
        }

        protected virtual void SetFooterBet(SpinResponse response)
        {
            // Example: an average bet of 0.5 over 50 lines gives 25. Outside super free spins this
            // value is 0.
            var averageBet = IsSuperFreeSpins ? response.GetAverageBet() * response.LinesCount : 0;
            // A zero average bet, including one reported during super free spins, falls back to
            // the bet manager's total.
            var newFooterBet = averageBet > 0 ? averageBet : MachineEnvironment.BetManager.TotalFeatureValue;
            _footerWithAverageBet.SetAverageBet(averageBet);
            // The cast to long drops any fraction, so 25.7 is shown as 25.
            _footerWithAverageBet.SetTotalBet((long) newFooterBet);
        }

        #endregion
    }
}
