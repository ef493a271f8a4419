using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.Slot268;

namespace TelmeRia.Slot.Slot.Slot268.FakeReels
{
    /// <summary>
    /// The fake reels of the free spins: those the free spins config gives for the free spins' amount won in the
    /// scatter game (none when it gives none).
    /// </summary>
    public class Slot268FakeReelProvider : IFakeReelsProvider
    {
        private readonly ISlot268FreeSpinConfig _config;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot268FakeReelProvider(ISlot268FreeSpinConfig config, IResponseProvider<SpinResponse> responseProvider)
        {
            _config = config;
            _responseProvider = responseProvider;
        }

        public List<List<int>> GetFakeReels()
        {
            int freeSpins = _responseProvider.Current?.TotalFreeSpins ?? 0;
            foreach (var item in _config.ScatterGameFakeReelItemById.Values)
            {
                if (item.FreeSpinAmount == freeSpins)
                {
                    return item.FakeReels;
                }
            }

            return null;
        }
    }
}
