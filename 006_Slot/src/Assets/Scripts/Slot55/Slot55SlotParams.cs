/*
 * Sets up this slot's wild icons, long icons, line count and offset, and hides the footer in
 * mini-games. It also rebuilds the start-game response's SpinedReels from local config.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.SlotCommon;
using ReelsEngine;
using TelmeRia.Core.Icons;

namespace TelmeRia.Slot.Slot.Slot55 {
    internal class Slot55SlotParams : LongIconsSlotParams {
        public Slot55SlotParams() {
            WildIcons = new List<IconDescr> { new IconDescr(2, 2), new IconDescr(19, 1) };
            WildEnumerator = new BaseWildEnumerator(2);
            LongIcons = new List<IconDescr> {new IconDescr(2, 2)};
            LineCount = 3;
            OffSet = 3;
            ShowFooterInMiniGame = false;
        }

        /// <summary>
        /// The free-spin reel set replaces the static one whenever the response reports any
        /// remaining free spins.
        /// </summary>
        public override void ValidateStartGameResponse(StartGameResponse gameResp, IGameConfig gameConfig) {
            base.ValidateStartGameResponse(gameResp, gameConfig);
            var reels = gameConfig.StaticConfig.SpinedReels;
            if (gameResp.SpinResponse.CurrentFreeSpins>0) {
                reels = gameConfig.FreeSpinConfig.SpinedReels;
            }
            gameResp.SpinedReels.Clear();
            // This transposes the config reels into SpinedReels. Config [[a,b,c],[d,e,f]] becomes
            // [[a,d],[b,e],[c,f]]. Output rows are created on demand, so inner lists of different
            // lengths still fit.
            for (int i = 0; i < reels.Count; i++) {
                for (int j = 0; j < reels[i].Count; j++) {
                    if (gameResp.SpinedReels.Count <=j ) {
                        gameResp.SpinedReels.Add(new List<int>());
                    }
                    gameResp.SpinedReels[j].Add(reels[i][j]);
                }
            }
        }
    }
}
