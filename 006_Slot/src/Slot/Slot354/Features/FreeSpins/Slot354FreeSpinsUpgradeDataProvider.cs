using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot354.Features.FreeSpins
{
    /// <summary>Whether the free spin answer upgrades the scatters (its FreeSpinsUpgrade.Scatter, as the free spin route maps it).</summary>
    public class Slot354FreeSpinsUpgradeDataProvider : ISlot354FreeSpinsUpgradeDataProvider
    {
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProvider;

        public Slot354FreeSpinsUpgradeDataProvider(IResponseProvider<Slot354MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public bool IsScatterUpgrade => _responseProvider.Current?.IsFreeSpinsScatterUpgrade ?? false;
    }
}
