/*
 * Wires a FreeFallFooter into the game state machine. When the stop, free-spin or regular-spin
 * state exits with winning lines and no scatter, the footer switches to skip. CreateFooter builds
 * the footer and keeps it in _freeFallFooter, which the skip and stop handlers use. Pressing stop,
 * or stopping autospin while the current response has win lines, hides the skip tooltip, tells the
 * reels game to skip and puts the footer into busy spin. Decelerate and Stop messages are
 * overridden to do nothing. Ending free spins turns off both free-spin modes and clears SkipIdle.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Slot.Events.FooterEvents;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Factory;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;
using Slots.Common.FeatureChecker;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.SlotUi.Footer;
using Slots.Common.SpinSkin;
using FreeSpinEnd = TelmeRia.Core.EventArgs.FreeSpins.End;

namespace TelmeRia.Slot.Footer
{
    class FreeFallFooterComponent : FooterWithGameStateMachine,
        IListener<StopAutoSpinPressed>
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Assigned in CreateFooter and null before it, so the skip and stop handlers need the
        /// footer to be created first.
        /// </summary>
        protected FreeFallFooter _freeFallFooter = null;
        /// <summary>
        /// Lets the skip tooltip show on the first skip only; no code here sets it back to true.
        /// </summary>
        protected bool _isNeedShowSkipMessage = true;

        public FreeFallFooterComponent(
            IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator,
            IUiControlFactory controlFactory,
            IFaceliftFeatureChecker faceliftFeatureChecker,
            IGameSession gameSession,
            IFeaturesChecker featuresChecker,
            ISkinableUnitKeeper skinableUnitKeeper,
            IGraphicsSlotParams slotParams)
            : base(eventAggregator, controlFactory, faceliftFeatureChecker, gameSession, featuresChecker, skinableUnitKeeper, slotParams)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // With no state machine, no state hooks are added, and skip is never entered through
            // state exits.
            if (_stateMachine != null)
            {
                _stateMachine.GetStop().ParamedExited += ToSkip;
                _stateMachine.GetFreeSpin().ParamedExited += ToSkip;
                _stateMachine.GetRegularSpin().ParamedExited += ToSkip;
                // Entering idle returns the footer to its idle spin state.
                _stateMachine.GetIdle().Entering += Footer.ToIdleSpin;
            }
        }

        public override void Unsubscribe()
        {
            // Removes exactly the handlers Subscribe added, before the base unsubscribe runs.
            if (_stateMachine != null)
            {
                _stateMachine.GetStop().ParamedExited -= ToSkip;
                _stateMachine.GetFreeSpin().ParamedExited -= ToSkip;
                _stateMachine.GetRegularSpin().ParamedExited -= ToSkip;
                _stateMachine.GetIdle().Entering -= Footer.ToIdleSpin;
            }
            base.Unsubscribe();
        }

        protected virtual void ToSkip(SpinResponse current, SpinResponse previous)
        {
            // Example: a response with 2 win lines and IsScatter false enters skip. A scatter
            // response, or one with no lines, leaves the footer as it is.
            if (current.WinLines.Count > 0
                && !current.IsScatter)
            {
                ToSkipInternal();
            }
        }

        protected void ToSkipInternal()
        {
            if (_isNeedShowSkipMessage)
            {
                _isNeedShowSkipMessage = false;
                _freeFallFooter.SkipMessageShow();
            }
            _freeFallFooter.ToSkip();
        }

        public override void Handle(StopPressed message)
        {
            // The cast on the next line throws InvalidCastException unless _reelsGame is a
            // FreeFallReelsGame.
            _freeFallFooter.SkipMessageHide();
            ((FreeFallReelsGame)_reelsGame).DoSkip();
            // After the skip is requested, the footer shows busy spin until idle is entered again.
            _footer.ToBusySpin();
        }

        public override void Handle(Decelerate message)
        {
            // do nothing
        }

        public override void Handle(Stop message)
        {
            // do nothing
        }

        public override void Handle(FreeSpinEnd message)
        {
            _footer.SetFreeSpinMode(false);
            _footer.SetAdditionalFreeSpinsMode(false);
            SkipIdle = false;
        }

        /// <summary>
        /// The factory builds the footer with footerScene, and the typed reference is kept so the
        /// free-fall-only calls can reach it.
        /// </summary>
        protected override SpinStopFooter CreateFooter(LoadContext context, ISlotFooter footerScene)
        {
            _freeFallFooter = PostConstructionFactory.Create<FreeFallFooter, ISlotFooter>(
                () => new FreeFallFooter(IsAutoSpinsEnabled, _eventAggregator, _faceliftFeatureChecker),
                footerScene);
            return _freeFallFooter;
        }

        public void Handle(StopAutoSpinPressed message)
        {
            // Reads the current response, so stopping autospin with no win lines leaves the reels
            // and footer untouched.
            if (_responseProvider.Current.WinLines.Count > 0)
            {
                _freeFallFooter.SkipMessageHide();
                ((FreeFallReelsGame)_reelsGame).DoSkip();
                _footer.ToBusySpin();
            }
        }
    }
}
