using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot205.Footer;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot287.Footer
{
    /// <summary>
    /// Slot 287's footer (382's too): slot 205's, which shows the average bet instead of the total bet while one is set
    /// (the super respins play at the average bet). It takes the condition provider and the spin response that
    /// Slot382FooterComponent passes, and needs neither.
    /// </summary>
    internal class Slot287Footer : Slot205Footer
    {
        public Slot287Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker, IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> response)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
        }
    }
}
