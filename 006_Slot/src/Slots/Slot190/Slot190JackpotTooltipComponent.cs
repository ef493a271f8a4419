/*
 * Jackpot tooltip for this slot that keeps the shared base tooltip behaviour but stops it from
 * showing on start when the game starts inside a bonus.
 */
using TelmeRia.Slot.Slot.Slot137.Jackpot;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190JackpotTooltipComponent: Slot137BaseJackpotTooltipComponent
    {
        private bool _isBonus;

        public Slot190JackpotTooltipComponent(
            TelmeRia.Shared.Slot.CheatArea.AreaHolder.ITouchAreaProvider touchAreaProvider,
            string buttonUpState = null,
            string buttonDisabledState = null) 
            : base(touchAreaProvider, buttonUpState, buttonDisabledState)
        {

        } 

        public override void Initialize()
        {
            base.Initialize();
            // The bonus flag is read once from the start-game spin response, so the show-on-start
            // check reflects the state at initialization and not later spins.
            _isBonus = MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse.IsBonus;
        }

        protected override bool ShowOnStartCondition => base.ShowOnStartCondition && !_isBonus;
    }
}
