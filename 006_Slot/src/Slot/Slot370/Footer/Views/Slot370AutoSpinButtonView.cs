/*
 * Auto-spin button view for this slot: while auto spin or free spin is running and the wheel-game
 * condition holds, a disabled stop moves the button to the disabled-spin state instead of running
 * the base behavior.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot370.Footer
{
    public class Slot370AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ICondition _isWheelGame;

        public Slot370AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IConditionProvider conditionProvider)
            : base(button, eventAggregator)
        {
            // Looked up once at construction; IsSatisfied is checked again on each ToDisabledStop
            // call.
            _isWheelGame = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }

        public override void ToDisabledStop()
        {
            if (_isInAutoSpin || _isInFreeSpin)
            {
                if (_isWheelGame.IsSatisfied())
                {
                    ProcessButton(false, StateIds.DiabledSpin);
                    return;
                }
            }

            base.ToDisabledStop();
        }
    }
}
