/*
 * A footer whose max-bet button toggle follows a condition.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot277.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.VellaTix.Footer
{
    internal class VellaTixFooter : Slot277Footer
    {
        private readonly ICondition _maxBetUpdateCondition;

        public VellaTixFooter(bool autoSpinEnabled, ICondition maxBetUpdateCondition, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) 
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _maxBetUpdateCondition = maxBetUpdateCondition;
        }

        /// <summary>
        /// The toggle is set from the condition at the moment this runs, rather than from the base
        /// footer's own rule.
        /// </summary>
        protected override void UpdateMaxBetButtonToggleState()
        {
            _maxBetView.SetToggleState(_maxBetUpdateCondition.IsSatisfied());
        }
    }
}
