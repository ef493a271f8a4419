/*
 * Drives the footer's bet and win display during free spins, reacting to state-machine states and
 * reel events. Subscribe hooks the make-request and stop states; during free spins the first sets
 * the footer bet and the second shows the win with the free-spin amount. CreateFooter stores the
 * footer reference that these handlers share, so it must exist before they run. A flag set when
 * the spin animation starts keeps the footer in busy-stop through decelerate, until the stop
 * message clears it.
 */
using System;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot205.Footer {

    internal class Slot205FooterComponent : FooterWithGameStateMachine<Slot205Footer>, 
        IListener<Slot205Events.AnimationOnSpinStarted> {

        protected readonly IResponseProvider<SpinResponse> _response;
        private readonly IGameStateMachine<SpinResponse> _stm;

        private bool _isFeatureActive;
        private Slot205Footer _footerWithAverageBet;

        /// <summary>
        /// True when both responses exist and the previous one had free spins, whether or not the
        /// current one still has any. The spin that uses up the last free spin therefore still
        /// counts.
        /// </summary>
        protected virtual bool IsFreeSpins => _response.Current != null &&
            _response.Previous != null &&
            (
                (_response.Previous.FreeSpins.Count > 0 && _response.Current.FreeSpins.Count == 0) ||
                (_response.Previous.FreeSpins.Count > 0 && _response.Current.FreeSpins.Count > 0)
            );

        public Slot205FooterComponent(
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IGameStateMachine<SpinResponse> stm,
            IResponseProvider<SpinResponse> response,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams)
            :base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams) {

            _response = response;
            _stm = stm;
        }

        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene) {
            // Keeps the footer for the bet and win updates; the cast throws if the base creates
            // another type.
            return _footerWithAverageBet = (Slot205Footer) base.CreateFooter(context, footerScene);
        }

        public override void Subscribe() {
            base.Subscribe();
            _stm.GetMakeRequest().ParamedEntered += OnMakeRequest;
            _stm.GetStop().ParamedEntered += SendWinMessage;
        }

        public override void Unsubscribe() {
            _stm.GetMakeRequest().ParamedEntered -= OnMakeRequest;
            _stm.GetStop().ParamedEntered -= SendWinMessage;
            base.Unsubscribe();
        }

        protected virtual void OnMakeRequest(SpinResponse current, SpinResponse previous) {
            if (IsFreeSpins) {
                SetFooterBet(current);
            }
        }

        protected void SendWinMessage(SpinResponse current, SpinResponse previous) {
            if (IsFreeSpins) {
                _footerWithAverageBet.SetWin(current.WinAmount, (long)current.FreeSpinsAmount);
            }
        }

        public void Handle(Slot205Events.AnimationOnSpinStarted message) {
            _isFeatureActive = true;
            _footer.ToBusyStop();
        }

        public override void Handle(Stop message) {
            _isFeatureActive = false;
            base.Handle(message);
        }

        public override void Handle(Decelerate message) {
            // While the feature animation runs, decelerate keeps busy-stop and skips the base
            // handling.
            if (_isFeatureActive) {
                _footer.ToBusyStop();
                return;
            }

            base.Handle(message);
        }

        public override void Handle(Core.EventArgs.FreeSpins.Recovery message) {
            base.Handle(message);
            SetFooterBet(_response.Current);
        }

        public override void Handle(Core.EventArgs.FreeSpins.End message) {
            // Clears the average bet before the base handles the end, so the total falls back to
            // the bet manager's feature value.
            UpdateFooter(0.0);
            base.Handle(message);
        }

        protected void SetFooterBet(SpinResponse response) {
            // Outside free spins this is 0; for example, an average bet of 2.5 over 20 lines gives
            // 50.
            var averageBet = IsOnAverageBet() ? response.GetAverageBet() * response.LinesCount : 0;
            UpdateFooter(averageBet);
        }

        protected virtual bool IsOnAverageBet() {
            return IsFreeSpins;
        }

        protected void UpdateFooter(double averageBet) {
            // A value of 0 or less shows the bet manager's total instead; the cast to long drops
            // any fraction, so 50.9 shows as 50.
            var totalBet = averageBet > 0
                ? averageBet
                : MachineEnvironment.BetManager.TotalFeatureValue;

            _footerWithAverageBet.SetAverageBet(averageBet);
            _footerWithAverageBet.SetTotalBet((long) totalBet);
        }
    }

}
