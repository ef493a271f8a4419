/*
 * Info tooltip bound to the "btn_jackpot" button. It shows on start only when the current response
 * has no free spins and a respin count of zero. It also keeps the button's enabled state and
 * visual state in step with the footer's big buttons. Callers can override the state names posted
 * to the button, which default to "up" and "dis".
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Slots.Common;
using TelmeRia.Shared.Slot.CheatArea.AreaHolder;
using TelmeRia.Shared.Slot.Components.InfoTooltip;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot137.Jackpot
{
    internal class Slot137BaseJackpotTooltipComponent : InfoTooltipComponent
    {
        /// <summary>
        /// Both counts must be zero; any free spins or a non-zero respin count suppresses the
        /// automatic show.
        /// </summary>
        protected override bool ShowOnStartCondition 
            => GameStateMachine.Stop.CurrentResponse.FreeSpins.Count == 0 && GameStateMachine.Stop.CurrentResponse.ReSpinCount == 0;

        private readonly string _buttonUpState = "up";
        private readonly string _buttonDisabledState = "dis";

        public Slot137BaseJackpotTooltipComponent(ITouchAreaProvider touchAreaProvider, string buttonUpState = null, string buttonDisabledState = null) 
            : base(touchAreaProvider, "btn_jackpot")
        {
            // Null keeps the default state name; any other value, even an empty string, replaces
            // it.
            if (buttonUpState != null)
                _buttonUpState = buttonUpState;

            if (buttonDisabledState != null)
                _buttonDisabledState = buttonDisabledState;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.Footer.OnBigButtonsEnableChanged += EnablePopupButton;
        }

        public override void Unsubscribe()
        {
            // The footer is null-checked here but not in Subscribe, so unsubscribing still works
            // when the footer is already gone.
            if (MachineEnvironment.Footer != null)
                MachineEnvironment.Footer.OnBigButtonsEnableChanged -= EnablePopupButton;

            base.Unsubscribe();
        }

        private void EnablePopupButton(bool enabled)
        {
            // Sets the Disabled flag and posts the matching state; with the defaults,
            // enabled=false posts "dis" and true posts "up".
            _button.Disabled = !enabled;
            _button.PostStateMachineEvent(enabled? _buttonUpState : _buttonDisabledState);
        }
    }
}
