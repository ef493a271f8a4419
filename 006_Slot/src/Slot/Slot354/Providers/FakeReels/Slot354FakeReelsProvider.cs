using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot354.Configs;

namespace TelmeRia.Slot.Slot.Slot354.Providers
{
    /// <summary>
    /// Slot 354's fake reels: the game config's reels of the regular spins (of the free spins while they are played); on
    /// re-spins only their cash icons, the other icons empty.
    /// </summary>
    public class Slot354FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameConfig _gameConfig;
        private readonly Slot354IconsConfig _iconsConfig;

        public Slot354FakeReelsProvider(IResponseProvider<SpinResponse> responseProvider, IGameConfig gameConfig, Slot354IconsConfig iconsConfig)
        {
            _responseProvider = responseProvider;
            _gameConfig = gameConfig;
            _iconsConfig = iconsConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            var spinConfig = _responseProvider.Current?.CurrentFreeSpins > 0 && _gameConfig.FreeSpinConfig?.SpinedReels != null
                ? _gameConfig.FreeSpinConfig : _gameConfig.RegularSpinConfig;
            var reels = (spinConfig?.SpinedReels ?? _gameConfig.StaticConfig.SpinedReels).Select(reel => reel.ToList()).ToList();
            if (_responseProvider.Current?.ReSpinCount > 0)
            {
                reels = reels.Select(reel => reel.Select(icon => _iconsConfig.CashIcons.Contains(icon) ? icon : _iconsConfig.RespinEmptyIconId).ToList()).ToList();
            }

            return reels;
        }
    }
}
