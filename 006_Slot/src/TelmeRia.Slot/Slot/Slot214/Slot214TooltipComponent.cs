using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// Slot 214's info tooltip: shown at the start out of the free spins, its button enabled while the game is idle and
    /// disabled from a spin's request (as slot 171's).
    /// </summary>
    internal class Slot214TooltipComponent : InfoTooltipComponent
    {
        protected override bool ShowOnStartCondition => StartGameResponse.FreeSpins.Count == 0;

        public Slot214TooltipComponent(ITouchAreaProvider touchAreaProvider) : base(touchAreaProvider)
        {
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Idle.Entering += EnableTooltip;
            GameStateMachine.MakeRequest.Entering += DisableTooltip;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Idle.Entering -= EnableTooltip;
                GameStateMachine.MakeRequest.Entering -= DisableTooltip;
            }

            base.Unsubscribe();
        }
    }
}
