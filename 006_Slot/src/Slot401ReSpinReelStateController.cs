/*
 * Writes icon ids straight into the reel engines to set up and clear the respin board. ClearReels
 * takes sticky coin groups from Slot401StickyCoinDataProvider and visits every reel of each engine
 * assigned to the respin game mode. It writes NoIcon where a sticky coin sits and EmptyIconId
 * elsewhere. Each icon write fills a reel column of four lines, and exceptions during writes are
 * discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using Monosyne;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins
{
    using ReelEngine = TelmeRia.Core.ReelEngine;

    public class Slot401ReSpinReelStateController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot401MainConfig _mainConfig;
        private readonly Slot401StickyCoinDataProvider _stickyCoinDataProvider;

        public Slot401ReSpinReelStateController(IMultiReelEngine multiReelEngine, Slot401MainConfig mainConfig, Slot401StickyCoinDataProvider stickyCoinDataProvider)
        {
            _multiReelEngine = multiReelEngine;
            _mainConfig = mainConfig;
            _stickyCoinDataProvider = stickyCoinDataProvider;
        }

        public void ClearReels(bool isRestore)
        {
            // A restore reads restored data from the spin or start-game response; otherwise the
            // spin response's initial sticky icons are used.
            var stickyCoins = isRestore ? _stickyCoinDataProvider.GetRestoredStickyData() : _stickyCoinDataProvider.GetInitialStickyFromSpinResponse();

            // First throws if no switcher has the respin game mode.
            foreach (int engineIndex in _mainConfig.SwitcherConfig.SlotSwitchers.First(s => s.GameMode == _mainConfig.SwitcherConfig.ReSpinMode).EngineIndexes)
            {
                ReelEngine reelEngine = _multiReelEngine.ReelEngines[engineIndex];
                for (int reelIndex = 0; reelIndex < reelEngine.ReelConfig.ReelCount; reelIndex++)
                {
                    int iconId;
                    if (!stickyCoins.ContainsKey(engineIndex))
                    {
                        iconId = _mainConfig.Icons.EmptyIconId;
                    }
                    else
                    {
                        List<KeyValuePair<int, int>> stickyCoinsForEngine=stickyCoins[engineIndex];
                        iconId=_mainConfig.Icons.EmptyIconId;
                        foreach (var coin in stickyCoinsForEngine)
                        {
                            // The group key engineIndex equals Y + 1, so Value must equal
                            // engineIndex - 1. Example: if engine 3 holds coin (2, 2), reel 2 of
                            // engine 3 gets NoIcon and its other reels stay empty.
                            if (coin.Key == reelIndex&&coin.Value==engineIndex-1)
                                iconId=_mainConfig.Icons.NoIcon;
                        }
                    }

                    SetIconId(engineIndex, reelIndex, iconId);
                }
            }
        }

        public void FillMainEngineReelWithRandomRegularIcons()
        {
            try
            {
                // Every cell of the regular engine gets an independently drawn regular icon. An
                // exception stops the fill and is discarded, which leaves the later cells
                // unchanged.
                ReelEngine reelEngine = _multiReelEngine.ReelEngines[_mainConfig.ParamsConfig.RegularEngineIndex];
                for (int reel = 0; reel < reelEngine.ReelConfig.ReelCount; reel++)
                {
                    for (int line = 0; line < reelEngine.ReelConfig.LineCount; line++)
                    {
                        reelEngine.SetIconId(reel, line, _mainConfig.Icons.RegularIcons.RandomElement());
                    }
                }
            }
            catch (Exception e)
            {
                // ignored
            }
        }

        public void SetIconId(int engineIndex, int reelId, int iconId)
        {
            try
            {
                ReelEngine reelEngine = _multiReelEngine.ReelEngines[engineIndex];

                reelEngine.SetIconId(reelId, 0, iconId);
                reelEngine.SetIconId(reelId, 1, iconId);
                reelEngine.SetIconId(reelId, 2, iconId);
                reelEngine.SetIconId(reelId, 3, iconId);
            }
            catch (Exception e)
            {
                // ignored
            }
        }
    }
}
