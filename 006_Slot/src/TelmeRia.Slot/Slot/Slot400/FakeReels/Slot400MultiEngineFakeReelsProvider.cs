/*
 * Chooses the icon strips that spin on one engine of slot 400. While the current spin response has
 * respins left, it finds the respin mode's base type in the respin config and returns the slot
 * config's fake reels for that type. Otherwise, or when no such reels are configured, it returns
 * the engine's free spin or regular spun reels, depending on the slot state. Every result is a new
 * copy of the config lists.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot336.Configs;

namespace TelmeRia.Slot.Slot.Slot400.FakeReels
{
    /// <summary>
    /// The reels that spin on each engine of slot 400: in the respins, the slot config's fake reels of the respin's base type
    /// (as on slot 336); else the engine's free spins or regular spinning reels.
    /// </summary>
    public class Slot400MultiEngineFakeReelsProvider : IMultiEngineFakeReelsProvider
    {
        private readonly IMultiGameConfig _multiGameConfigs;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot336SlotConfig _slotConfig;
        private readonly Slot336ReSpinConfig _reSpinConfig;

        public Slot400MultiEngineFakeReelsProvider(IMultiGameConfig multiGameConfigs, ISlotStateProvider slotStateProvider,
            IResponseProvider<SpinResponse> responseProvider, ISlot336SlotConfig slotConfig, Slot336ReSpinConfig reSpinConfig)
        {
            _multiGameConfigs = multiGameConfigs;
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
            _slotConfig = slotConfig;
            _reSpinConfig = reSpinConfig;
        }

        /// <summary>
        /// Engine 0 serves the call that names no engine.
        /// </summary>
        public List<List<int>> GetFakeReels() => GetFakeReels(0);

        public List<List<int>> GetFakeReels(int index)
        {
            var response = _responseProvider.Current;
            // With a null response the lifted comparison is false, so the engine's spin config
            // reels are used.
            if (response?.ReSpinCount > 0)
            {
                // A mode id with no matching info falls back to the blue respin type. For example,
                // mode 9 with no entry gives BlueReSpin.
                var reSpinType = _reSpinConfig.ReSpinInfos.FirstOrDefault(x => x.ReSpinModeId == response.ReSpinModeId)?.BaseReSpinType ?? Slot336Constants.BlueReSpin;
                // If the respin fake reels are missing or lack this type, control falls through to
                // the engine's own reels.
                if (_slotConfig.ReSpinsFakeReels != null && _slotConfig.ReSpinsFakeReels.TryGetValue(reSpinType, out var reSpinReels))
                {
                    // This branch ignores index, so every engine gets the same respin reels. Each
                    // reel is copied, so callers can change the result without altering the
                    // config.
                    return reSpinReels.Select(reel => reel.ToList()).ToList();
                }
            }

            var gameConfig = _multiGameConfigs.GameConfigs[index];
            // The slot state, not the response, decides between the free spin and the regular
            // reels.
            var spinConfig = _slotStateProvider.IsFreespins ? gameConfig.FreeSpinConfig : gameConfig.RegularSpinConfig;
            return spinConfig.SpinedReels.Select(reel => reel.ToList()).ToList();
        }
    }
}
