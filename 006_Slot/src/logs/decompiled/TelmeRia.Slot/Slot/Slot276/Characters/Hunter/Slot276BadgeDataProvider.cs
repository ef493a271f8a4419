using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot276.Characters.Hunter;

/// <summary>
/// The free spins count the Hunter badge shows: the free spins left while the Hunter free spins play, the free spins
/// the feature gave otherwise.
/// </summary>
public class Slot276BadgeDataProvider
{
    private readonly IResponseProvider<SpinResponse> _responseProvider;

    public Slot276BadgeDataProvider(IResponseProvider<SpinResponse> responseProvider)
    {
        _responseProvider = responseProvider;
    }

    public int GetBadgeAmountOnFreeSpins() => _responseProvider.Current.FreeSpins.Count;

    public int GetBadgeAmountOnFeature() => _responseProvider.Current.TotalFreeSpins;
}
