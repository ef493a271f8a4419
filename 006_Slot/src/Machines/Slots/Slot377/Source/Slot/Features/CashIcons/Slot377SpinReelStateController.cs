/*
 * Keeps the cash icons on the first reel engine in step with the spin response. UpdateReels writes
 * each cash icon id from the response's view reels into its cell, and ForceEmptyIcon blanks a
 * single cell with icon id 0; the reveal controller calls ForceEmptyIcon for each icon as it
 * reveals it. Every write goes through ReelEngines[0].
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot377.Configs;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot377.Features
{
    public class Slot377SpinReelStateController
    {
        public Slot377SpinReelStateController(IMultiReelEngine multiReelEngine, Slot377IconsConfig iconsConfig, IResponseProvider<SpinResponse> responseProvider)
        {
            this._multiReelEngine = multiReelEngine;
            this._iconsConfig = iconsConfig;
            this._responseProvider = responseProvider;
        }

        /// <summary>
        /// Does nothing if there is no engine, no response or no view reels. ViewReels is read as
        /// [reel][line] across the engine's reel and line counts, and cells that hold other icons
        /// are left untouched.
        /// </summary>
        public void UpdateReels()
        {
            if (this._multiReelEngine.ReelEngines.IsNullOrEmpty<ReelEngine>() || this._responseProvider.Current == null || this._responseProvider.Current.ViewReels.IsNullOrEmpty<List<int>>())
            {
                return;
            }
            var reelEngine = this._multiReelEngine.ReelEngines[0];
            for (int reel = 0; reel < reelEngine.ReelConfig.ReelCount; reel++)
            {
                for (int line = 0; line < reelEngine.ReelConfig.LineCount; line++)
                {
                    var iconId = this._responseProvider.Current.ViewReels[reel][line];
                    if (!this._iconsConfig.CashIconIds.Contains(iconId))
                    {
                        continue;
                    }
                    this.SetIconId(reel, line, iconId);
                }
            }
        }

        /// <summary>
        /// Id 0 is the value written to clear a cell.
        /// </summary>
        public void ForceEmptyIcon(int reel, int line)
        {
            this.SetIconId(reel, line, 0);
        }

        private void SetIconId(int reelIdx, int lineIdx, int iconId)
        {
            this._multiReelEngine.ReelEngines[0].ForceSetIconId(reelIdx, lineIdx, iconId);
        }

        private readonly IMultiReelEngine _multiReelEngine;

        private readonly Slot377IconsConfig _iconsConfig;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
    }
}
