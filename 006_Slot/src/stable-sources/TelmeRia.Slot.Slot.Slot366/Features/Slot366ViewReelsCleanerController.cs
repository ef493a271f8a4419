/*
 * Sets the visible reels of every active reel engine to a fixed empty icon id while a respin mode
 * is in effect. The respin mode comes from the latest spin response, or from the start-game
 * response when the spin provider has none. Rows 0 and 1 of each reel are always overwritten, and
 * row -1 is overwritten only when the entity cache already holds an icon there. The change goes
 * through ForceSetIconId directly on each engine.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot366.Configs;

namespace TelmeRia.Slot.Slot.Slot366.Features
{
    public class Slot366ViewReelsCleanerController
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly int _emptyIconId;
        private readonly Slot366IconsConfig _iconsConfig;

        public Slot366ViewReelsCleanerController(IStartGameResponseProvider startGameResponseProvider,
                                                IMultiReelEngine multiReelEngine,
                                                IResponseProvider<SpinResponse> spinResponseProvider,
                                                int emptyIconId,
                                                Slot366IconsConfig iconsConfig)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _multiReelEngine = multiReelEngine;
            _spinResponseProvider = spinResponseProvider;
            _emptyIconId = emptyIconId;
            _iconsConfig = iconsConfig;
        }

        public void CleanViewReels()
        {
            // When Current on the spin provider is null, the start-game response's mode is used
            // instead. A mode of 0 returns early and leaves every reel untouched.
            var respinModeId = _spinResponseProvider.Current?.ReSpinModeId ?? _startGameResponseProvider.Current.ReSpinModeId;
            if (respinModeId == 0)
                return;
           
            var reelEngines = _multiReelEngine.ReelEngines.Where(x => x.Active).ToList();
            foreach (var reelEngine in reelEngines)
            {
                for (var i = 0; i < reelEngine.ReelConfig.ReelCount; i++)
                {
                    // Row -1 is forced only when TryGet finds a cached icon at that position,
                    // while rows 0 and 1 below are set on every reel whether or not they hold an
                    // icon.
                    reelEngine.EntityCache.TryGet(i, -1, out var icon);
                    if (!(icon is null))
                        reelEngine.ForceSetIconId(i, -1, _emptyIconId);
                    
                    reelEngine.ForceSetIconId(i, 0, _emptyIconId);
                    reelEngine.ForceSetIconId(i, 1, _emptyIconId);
                }
            }
        }
    }
}
