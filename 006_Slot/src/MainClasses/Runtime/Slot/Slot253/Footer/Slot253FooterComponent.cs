/*
 * Drives slot 253's footer from game-state and spin events while keeping respin spins from
 * touching the win display. The respins test reads both the previous and the current response from
 * the provider, so it stays true for the spin that ends a respin run. Subscribe adds a hook on the
 * state machine's make-request state that turns the stop button busy during respins. Win updates
 * and decelerate handling are skipped in that mode, and ITotalWinController lets callers push a
 * total win directly.
 */
using TelmeRia.Core.ReelNetAPI;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.SpinSkin;

namespace TelmeRia.Slot.Slot.Slot253.Footer
{
    internal class Slot253FooterComponent<T> : FooterWithTotalWinComponent<T>, ITotalWinController where T : Slot253Footer
    {
        private readonly TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> _responseProvider;
        private readonly TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> _stm;

        /// <summary>
        /// When Previous is null, only the current count is checked; a previous count of 2 with a
        /// current count of 0 still reads as respins.
        /// </summary>
        private bool IsOnRespins => (_responseProvider.Previous != null && _responseProvider.Previous.ReSpinCount != 0) || _responseProvider.Current.ReSpinCount > 0;

        public Slot253FooterComponent(TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> responseProvider, TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> stm,
            IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) :
            base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            this._responseProvider = responseProvider;
            this._stm = stm;
        }

        public override void Subscribe()
        {
            base.Subscribe();

            _stm.GetMakeRequest().Entered += CheckRespins;
        }

        public override void Unsubscribe()
        {
            // Detaches in the reverse order of Subscribe, before the base tears down its own
            // handlers.
            _stm.GetMakeRequest().Entered -= CheckRespins;

            base.Unsubscribe();
        }

        private void CheckRespins()
        {
            if (IsOnRespins)
            {
                _footer.ToBusyStop();
            }
        }

        public override void Handle(TelmeRia.Core.EventArgs.FreeSpins.UpdateCount message)
        {
            base.Handle(message);
            // After the base updates the free-spins count, the footer's indicator is emptied.
            UpdateCommonCounter();
        }

        protected virtual void UpdateCommonCounter()
        {
            Footer.SlotFooter.Indicator_Empty();
        }

        protected override void SetWin(long count, long winAmount)
        {
            if (!IsOnRespins)
            {
                // count becomes the footer's win argument and winAmount becomes its free-spins
                // amount.
                _footer.SetWin(count, winAmount);
            }
        }

        public void SetTotalWin(long value)
        {
            // The same value goes to both arguments, so the footer shows it whether or not free
            // spins are active.
            Footer.SetWin(value, value);
        }

        public override void Handle(Decelerate message)
        {
            if (!IsOnRespins) base.Handle(message);
        }
    }

    /// <summary>
    /// Fixes T to Slot253Footer and only forwards its constructor arguments.
    /// </summary>
    internal class Slot253FooterComponent : Slot253FooterComponent<Slot253Footer>, ITotalWinController
    {
        public Slot253FooterComponent(TelmeRia.Core.ReelNetAPI.IResponseProvider<TelmeRia.Core.ReelNetAPI.SpinResponse> responseProvider, TelmeRia.Core.BaseGame.GenericStateMachine.IGameStateMachine<TelmeRia.Core.ReelNetAPI.SpinResponse> stm, IEventAggregator eventAggregator, IUiControlFactory controlFactory, IFaceliftFeatureChecker faceliftFeatureChecker, IGameSession gameSession, IFeaturesChecker featuresChecker, ISkinableUnitKeeper skinableUnitKeeper, IGraphicsSlotParams slotParams) : base(responseProvider, stm, eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
        }
    }
}
