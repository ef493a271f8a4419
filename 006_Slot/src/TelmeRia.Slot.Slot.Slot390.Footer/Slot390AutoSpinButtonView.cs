/*
 * Adapts the footer's auto-spin button to respin rounds and fast-spin mode. Respin Start and End
 * messages set the respin flag, clear the auto-spin flag and switch StateIds between the free-spin
 * and regular auto-spin sets. Every later transition takes its state from whichever set was chosen
 * last. While the IsFastSpinEnabled condition holds, the overridden enable transitions return
 * without changing the button.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Scene;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer.SpinButtons;
using TelmeRia.Slot.Footer.SpinButtons.Regular;


namespace TelmeRia.Slot.Slot.Slot390.Footer
{
    public class Slot390AutoSpinButtonView : AutoSpinButtonView, IListener<End>, IListener<Start>                                                                       
    {
        /// <summary>
        /// Set by respin Start and cleared by End. It decides which state-id set the spin
        /// transitions use and whether ToEnabledSpin calls the base.
        /// </summary>
        private bool _isInRespin;

        private readonly IResponseCondition<SpinResponse> _isReSpinsCondition;
        private readonly ICondition _isReSpinsStartCondition;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ICondition _isFastSpinEnabled;
        
        public Slot390AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, 
                                        IConditionProvider conditionProvider, IResponseProvider<SpinResponse> responseProvider) : base(button, eventAggregator)
        {
            _responseProvider = responseProvider;
            _isReSpinsCondition = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsReSpins");
            _isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }
        
        public override void ToDisabledStop()
        {   
            // The button is disabled if any one of these holds: auto spin is off, a free-spin
            // round is running, the response pair marks a respin, or a respin is starting.
            if (ShouldDisable())
            {
                ProcessButton(false, StateIds.DiabledSpin);
                return;
            }

            base.ToEnabledStop();
        }

        public override void ToDisabledSpin()
        {
            if (_isInRespin)
            {
                // StateIds is reassigned before the next line reads it, so the disabled-spin state
                // comes from the free-spin set rather than from the set that was active before.
                StateIds = SpinButtonStateIds.AutoSpinOnFreeSpins;
                ProcessButton(false, StateIds.DiabledSpin);
            } 
            else
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            
            base.ToDisabledSpin();
        }

        public override void ToEnabledSpin()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }
            // During a respin the base transition is not called, so only the free-spin enabled
            // state is applied. Outside respins the regular state is applied and then the base
            // runs its own handling.
            if (_isInRespin)
            {
                StateIds = SpinButtonStateIds.AutoSpinOnFreeSpins;
                ProcessButton(true, StateIds.EnabledSpin);
            }
            else
            {
                ProcessButton(true, StateIds.EnabledSpin);
                base.ToEnabledSpin();
            }
        }

        public override void ToEnabledStop()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }
            base.ToEnabledStop();
        }

        private bool ShouldDisable()
        {
            // The respin condition checks the provider's current and previous spin responses, so
            // it reflects the latest spin at the moment of the call.
            return !_isInAutoSpin || _isInFreeSpin || _isReSpinsCondition.IsSatisfied(_responseProvider.Current, _responseProvider.Previous) || _isReSpinsStartCondition.IsSatisfied();
        }

        public void Handle(End message)
        {
            // End returns the button to the regular auto-spin state set. Auto spin is also
            // switched off, so ShouldDisable reports true until the flag is set again.
            _isInRespin = false;
            _isInAutoSpin = false;
            StateIds = SpinButtonStateIds.AutoSpin;
        }

        public void Handle(Start message)
        {
            _isInRespin = true;
            _isInAutoSpin = false;
            StateIds = SpinButtonStateIds.AutoSpinOnFreeSpins;
        }
    }
}
