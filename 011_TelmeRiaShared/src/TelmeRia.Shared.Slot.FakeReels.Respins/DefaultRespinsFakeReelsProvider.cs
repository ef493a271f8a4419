/*
 * Picks the reel strips that spin before a result arrives, going by the current spin response.
 * While the re-spin count is positive it looks up the strips of the response's re-spin mode in the
 * re-spins config, copies each strip into an array and has the reels preparer fit them to the slot
 * params. Otherwise it copies the spinning strips of the first game config. It takes the free-spin
 * config while free spins remain, and the regular config in every other case, including when there
 * is no response yet.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Shared.Slot.FakeReels.Respins
{
    /// <summary>
    /// The fake (spinning) reels of a re-spins slot: during re-spins the configured reels of the current re-spins
    /// mode, prepared for the slot's reels; otherwise the spinning reels of the first game config (free spins or
    /// regular).
    /// </summary>
    public class DefaultRespinsFakeReelsProvider : IFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IRespinsFakeReelsConfig _respinsFakeReelsConfig;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly IConfigReelsPreparer _configReelsPreparer;

        public DefaultRespinsFakeReelsProvider(
            IMultiGameConfig multiGameConfigs,
            IResponseProvider<SpinResponse> responseProvider,
            IRespinsFakeReelsConfig respinsFakeReelsConfig,
            IGraphicsSlotParams slotParams,
            IConfigReelsPreparer configReelsPreparer)
        {
            _multiGameConfigs = multiGameConfigs;
            _responseProvider = responseProvider;
            _respinsFakeReelsConfig = respinsFakeReelsConfig;
            _slotParams = slotParams;
            _configReelsPreparer = configReelsPreparer;
        }

        public List<List<int>> GetFakeReels()
        {
            var response = _responseProvider.Current;
            // With a null response the lifted comparison is false, so a spin that comes before any
            // response falls through to the first game config.
            if (response?.ReSpinCount > 0)
            {
                // The mode id that the response reports selects which configured re-spins strips
                // are used.
                var reels = _respinsFakeReelsConfig.ReSpinsFakeReels[response.ReSpinModeId]
                    .Select(reel => reel.ToArray())
                    .ToArray();
                return _configReelsPreparer.PrepareReels(reels, _slotParams);
            }

            // Only the first game config is read, however many the multi-game config holds.
            var gameConfig = _multiGameConfigs.GameConfigs[0];
            var spinConfig = response?.CurrentFreeSpins > 0 ? gameConfig.FreeSpinConfig : gameConfig.RegularSpinConfig;
            // ToList builds new outer and inner lists, so callers get lists separate from the
            // config's own collections.
            return spinConfig.SpinedReels.Select(reel => reel.ToList()).ToList();
        }
    }
}
