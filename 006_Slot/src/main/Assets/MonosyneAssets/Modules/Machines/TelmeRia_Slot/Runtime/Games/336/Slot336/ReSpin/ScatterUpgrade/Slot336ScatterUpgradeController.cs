/*
 * Reports whether the current spin response upgraded any re-spin scatter, counting only entries
 * whose CurrentUpgradeValue is positive.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin.ScatterUpgrade
{
    public class Slot336ScatterUpgradeController : ISlot336ScatterUpgradeController
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;

        public Slot336ScatterUpgradeController(IResponseProvider<Slot336MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public bool IsAnyScatterUpgraded()
        {
            // A null ReSpinScattersUpdateModel yields false through the null-conditional and ??,
            // but Current itself must be non-null.
            return _responseProvider.Current.ReSpinScattersUpdateModel?.ScattersUpdateModels
                .Any(x => x.CurrentUpgradeValue > 0) ?? false;
        }
    }
}
