/*
 * Hooks the total-win digit animation to the FreeSpin and EndOfFreeSpins states of the game state
 * machine. It also replaces two base hooks with empty overrides so their base behaviour does not
 * run.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Fsm;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    internal class Slot348TotalWinAnimationComponent : TotalWinAnimationComponent
    {
        private readonly IGameStateMachine _stm;
        private BaseState _freeSpinState;
        private BaseState _endFreeSpinState;

        public Slot348TotalWinAnimationComponent(FooterComponent footerComponent,
            IFaceliftFeatureChecker faceliftFeatureChecker, IGameStateMachine stm)
            : base(footerComponent, faceliftFeatureChecker)
        {
            _stm = stm;
        }

        /// <summary>
        /// The states are fetched here, so Initialize must run before Unsubscribe, which detaches
        /// the same handlers from those fields.
        /// </summary>
        public override void Initialize()
        {
            _freeSpinState = _stm.GetState<BaseState>("FreeSpin");
            _endFreeSpinState = _stm.GetState<BaseState>("EndOfFreeSpins");

            _freeSpinState.Entering += StartDigitAnimationOnFreeSpins;
            _endFreeSpinState.Entering += StartDigitAnimationOnFreeSpins;

            base.Initialize();
        }

        /// <summary>
        /// This override is empty and does not call base, so nothing happens before free spins
        /// stop.
        /// </summary>
        protected override void SlotStateOnBeforeStopFreeSpins(SpinResponse spinResponse)
        {
        }

        /// <summary>
        /// This override is empty and does not call base, so Run does nothing and does not use the
        /// awaiter.
        /// </summary>
        public override void Run(Awaiter<bool> awaiter)
        {
        }

        public override void Unsubscribe()
        {
            _freeSpinState.Entering -= StartDigitAnimationOnFreeSpins;
            _endFreeSpinState.Entering -= StartDigitAnimationOnFreeSpins;
            base.Unsubscribe();
        }
    }
}
