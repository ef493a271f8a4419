/*
 * Auto-spin button view that forces the disabled-spin state in extra cases. ToDisabledStop and
 * ToDisabledSpin both check ShouldDisable first. It holds when auto spin is off, when free spins
 * are on, or when either respins condition is satisfied, and the button is then processed as
 * disabled with the disabled-spin state id. Otherwise ToDisabledStop hands over to the base
 * ToEnabledStop, and ToDisabledSpin to the base ToDisabledSpin.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Helpers;


namespace TelmeRia.Slot.Slot.Slot366.Features.Footer
{
    public class Slot366AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ICondition _isReSpinsCondition;
        private readonly ICondition _isReSpinsStartCondition;
        
        public Slot366AutoSpinButtonView(
            ButtonNode button,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider) : base(button, eventAggregator)
        {
            // Both conditions are resolved once by name and evaluated on each ShouldDisable call.
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
        }

        public override void ToDisabledStop()
        {
            if(ShouldDisable())
            {
                ProcessButton(false, StateIds.DiabledSpin);
                return;
            }
            base.ToEnabledStop();
        }

        public override void ToDisabledSpin()
        {
            if(ShouldDisable())
            {
                ProcessButton(false, StateIds.DiabledSpin);
                return;
            }
            base.ToDisabledSpin();
        }

        private bool ShouldDisable()
        {
            // Example: when respins are starting, auto spin is on and free spins are off, the
            // button still goes to disabled spin.
            var condition = _isReSpinsCondition.Or(_isReSpinsStartCondition);
            return !_isInAutoSpin || _isInFreeSpin || condition.IsSatisfied();
        }
    }
}
