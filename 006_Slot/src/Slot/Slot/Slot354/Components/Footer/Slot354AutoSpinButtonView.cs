/*
 * Decides, when the reels stop, whether the auto-spin button's stop state becomes disabled or
 * stays enabled. The re-spin check reads the current and previous spin responses through a
 * condition that is fetched by name once, in the constructor.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot354.Footer
{
    public class Slot354AutoSpinButtonView :  AutoSpinButtonView
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition<SpinResponse, SpinResponse> _reSpinCondition;

        public Slot354AutoSpinButtonView(
            ButtonNode button, 
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider, 
            IResponseProvider<SpinResponse> responseProvider) : base(button, eventAggregator)
        {
            _responseProvider = responseProvider;
            _reSpinCondition = conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsRespinStartOrRespin");
        }

        public override void ToDisabledStop()
        {
            // The button is disabled when auto-spin is off, when free spins are running, or when
            // the current and previous responses satisfy the re-spin condition. Only an auto-spin
            // outside free spins and re-spins keeps the stop enabled.
            if (!_isInAutoSpin || _isInFreeSpin || _reSpinCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous))
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            else
            {
                ToEnabledStop();
            }
        }
    }
}
