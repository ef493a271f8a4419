/*
 * Swaps chip and jackpot icons drawn by the default enumerator to match the feature bet. With a
 * non-default feature bet, red jackpot icons become a random green jackpot icon. With the default
 * bet, green chips become random red chips and green jackpots become random red jackpots. Icons
 * outside these sets pass through unchanged.
 */
using System;
using TelmeRia.Slot.Slot.Slot269.Config;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot269
{
    internal class Slot269IconEnumerator : DefaultIconEnumerator
    {
        private readonly FeatureBet.Slot269BetManager _betManager;
        private readonly ISlot269ChipsConfig _chipsConfig;

        public Slot269IconEnumerator(int reelCount, int lineCount, ISlot269ChipsConfig chipsConfig, FeatureBet.Slot269BetManager betManager) : base(reelCount, lineCount)
        {
            _betManager = betManager;
            _chipsConfig = chipsConfig;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            return ReplaceIcons(reelIndex, enumerationIndex);
        }

        private int ReplaceIcons(int reelIndex, uint enumerationIndex)
        {
            var icon = base.GetNext(reelIndex, enumerationIndex);

            if (!_betManager.IsDefaultFeatureBet)
            {
                if (_chipsConfig.RedJackpotsIds.Contains(icon))
                {
                    icon = _chipsConfig.GreenJackpotsIds.RandomElement();
                }
                // Returns early so that the green-to-red swaps below apply only to the default
                // feature bet.
                return icon;
            }

            if (_chipsConfig.GreenChipsIds.Contains(icon))
            {
                icon = _chipsConfig.RedChipsIds.RandomElement();
            }
            if (_chipsConfig.GreenJackpotsIds.Contains(icon))
            {
                icon = _chipsConfig.RedJackpotsIds.RandomElement();
            }

            return icon;
        }
    }
}
