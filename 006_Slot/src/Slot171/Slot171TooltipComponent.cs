/*
 * Runs the info tooltip for machine 171 and ties its availability to the game state machine. The
 * tooltip is enabled on entering idle or finishing free spins, and disabled when a spin request
 * starts. It appears automatically on start only outside free spins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot171;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171TooltipComponent : InfoTooltipComponent
    {
        protected override string ButtonId => "info_button";

        /// <summary>
        /// This reads the stop state's current response, so it needs a response there when
        /// evaluated.
        /// </summary>
        protected override bool ShowOnStartCondition => GameStateMachine.Stop.CurrentResponse.FreeSpins.Count == 0;

        public Slot171TooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonId = "btn_jackpot"):
            base(touchAreaProvider, buttonId)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // Idle fires before entry, but the end of free spins fires after entry.
            GameStateMachine.Idle.Entering += EnableTooltip;
            GameStateMachine.EndOfFreeSpins.Entered += EnableTooltip;

            // Disabling on MakeRequest keeps the tooltip off while a spin is being requested.
            GameStateMachine.MakeRequest.Entering += DisableTooltip;
        }

        public override void Unsubscribe()
        {
            // The state machine may be unset if Subscribe never ran, so detaching is skipped and
            // only the base cleanup runs.
            if (GameStateMachine != null)
            {
                GameStateMachine.Idle.Entering -= EnableTooltip;
                GameStateMachine.EndOfFreeSpins.Entered -= EnableTooltip;

                GameStateMachine.MakeRequest.Entering -= DisableTooltip;
            }
            base.Unsubscribe();
        }
    }
}
