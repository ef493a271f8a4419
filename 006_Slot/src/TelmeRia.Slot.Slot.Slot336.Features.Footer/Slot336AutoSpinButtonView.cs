/*
 * Specialises the auto-spin button so that, while auto-spin runs outside free spins, the stop
 * button stays enabled instead of being disabled, unless a custom respin or respin-start condition
 * holds.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot336.Features.Footer
{
    public class Slot336AutoSpinButtonView : AutoSpinButtonView

    {
        private readonly ICondition _isReSpinsCondition;

        private readonly ICondition _isReSpinsStartCondition;

        public Slot336AutoSpinButtonView(ButtonNode button,
            IEventAggregator eventAggregator, IConditionProvider conditionProvider) : base(button, eventAggregator)
        {
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsCustomReSpins");
            _isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinsStart);
        }

        public override void ToDisabledStop()
        {
            // The two conditions are combined afresh on each call and are only evaluated when the
            // first two checks pass. When either respin condition holds, the button falls through
            // to the disabled spin state.
            ICondition condition = _isReSpinsCondition.Or(_isReSpinsStartCondition);
            if (_isInAutoSpin && !_isInFreeSpin && !condition.IsSatisfied())
            {
                ToEnabledStop();
            }
            else
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
        }
    }
}
