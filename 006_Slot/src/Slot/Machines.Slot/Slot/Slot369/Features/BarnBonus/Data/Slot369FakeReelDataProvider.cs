using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot369.Api.Model;

namespace TelmeRia.Slot.Slot.Slot369.Features.BarnBonus.Data
{
    /// <summary>
    /// The barn bonus combination that the fake reels play and the re-spin reels show: the free spins mode that the
    /// spin started.
    /// </summary>
    public class Slot369FakeReelDataProvider
    {
        private readonly IResponseProvider<Slot369MaasSpinModel> _responseProvider;

        public Slot369FakeReelDataProvider(IResponseProvider<Slot369MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetCombination()
        {
            return _responseProvider.Current?.FreeSpinMode?.modeId ?? 0;
        }
    }
}
