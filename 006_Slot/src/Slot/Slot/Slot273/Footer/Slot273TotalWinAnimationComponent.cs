/*
 * When the game enters the stop state, runs the inherited footer digit animation with the free
 * spins amount. This happens only for bonus responses of the scatter minigame or scatter free
 * spins type. The handler is attached after the base subscriptions and detached before the base
 * ones are removed.
 */
using Slots.Common.Scene.Resources;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot237;

namespace TelmeRia.Slot.Slot.Slot273.Footer
{
    internal class Slot273TotalWinAnimationComponent : Slot237TotalWinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly Core.ReelNetAPI.IResponseProvider<SpinResponse> _spinResponse;

        public Slot273TotalWinAnimationComponent(FooterComponent footerComponent, IGameStateMachine<SpinResponse> stateMachine, Core.ReelNetAPI.IResponseProvider<SpinResponse> spinResponse, IFaceliftFeatureChecker faceliftFeatureChecker)
            : base(footerComponent, faceliftFeatureChecker)
        {
            _stateMachine = stateMachine;
            _spinResponse = spinResponse;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _stateMachine.GetStop().Entered += OnStartBonus;
        }

        public override void Unsubscribe()
        {
            _stateMachine.GetStop().Entered -= OnStartBonus;
            base.Unsubscribe();
        }

        /// <summary>
        /// Despite its name, this runs on every entry into the stop state and filters on the
        /// current response.
        /// </summary>
        private void OnStartBonus()
        {
            if (_spinResponse.Current.IsBonus)
            {
                // Both checks are needed: the response must be a bonus, and it must be one of the
                // two scatter types; any other bonus leaves the footer untouched.
                if (_spinResponse.Current.IsScatterTypeMinigame() || _spinResponse.Current.IsScatterTypeFreeSpins())
                {
                    StartDigitAnimation(_spinResponse.Current.FreeSpinsAmount);
                }
            }
        }
    }
}
