/*
 * Reads a reel's multiplier from the current spin response. The config maps each reel id to a
 * progress id, and the response's progress value for that id is returned, with 0 passed as the
 * default.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278FreeSpinsWildMultiplierDataProvider : ISlot278WildMultiplierDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IDictionary<int, int> _progressConfig;

        public Slot278FreeSpinsWildMultiplierDataProvider(IResponseProvider<SpinResponse> responseProvider,
                                                          IDictionary<int, int> progressConfig)
        {
            _responseProvider = responseProvider;
            _progressConfig = progressConfig;
        }

        public int GetMultiplier(int reelId)
        {
            // A reel missing from the config throws KeyNotFoundException.
            int progress = _progressConfig[reelId];
            return _responseProvider.Current.TryGetProgressValue(progress, 0);
        }
    }
}
