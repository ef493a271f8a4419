/*
 * Rewrites chip and jackpot icon ids in the view reels in place, depending on whether the default
 * feature bet is active.
 */
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Slot.Slot.Slot269.Config;
using TelmeRia.Slot.Slot.Slot269.FeatureBet;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot269.Chips
{
    internal class Slot269ViewReelsModifier : IViewReelsModifier
    {
        private readonly ISlot269ChipsConfig _chipsConfig;
        private readonly Slot269CommonConfig _commonConfig;
        private readonly Slot269BetManager _manager;

        public Slot269ViewReelsModifier(Slot269BetManager manager, ISlot269ChipsConfig chipsConfig, Slot269CommonConfig commonConfig)
        {
            _manager = manager;
            _chipsConfig = chipsConfig;
            _commonConfig = commonConfig;
        }

        public void Modify(List<List<int>> viewReels)
        {
            // For calls the lambda with the reels list and a reel and line index.
            viewReels.For((reels, reel, line) =>
            {
                var order = line * _commonConfig.ReelCount + reel;
                // The base chip id and any id at or above the first cash icon id become order plus
                // the first red chip id under the default feature bet, or order plus the first
                // green chip id otherwise.
                if (reels[reel][line] == _chipsConfig.BaseChipIconId || reels[reel][line] >= _chipsConfig.CashIconIds.First())
                {
                    reels[reel][line] = order + (_manager.IsDefaultFeatureBet ? _chipsConfig.RedChipsIds.First() : _chipsConfig.GreenChipsIds.First());
                }

                // This check sees the value after the rewrite above. Under the default feature
                // bet, green jackpot ids are shifted by JackpotChipOffset.
                if (_manager.IsDefaultFeatureBet && _chipsConfig.GreenJackpotsIds.Contains(reels[reel][line]))
                {
                    reels[reel][line] += _chipsConfig.JackpotChipOffset;
                }
            });
        }
    }
}
