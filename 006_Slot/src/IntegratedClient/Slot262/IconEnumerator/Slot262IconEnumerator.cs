/*
 * Produces reel icons for this game in three steps. It takes the default enumerator's icon and may
 * swap it for a random fake symbol. Then, on reels past the limit set by the feature bet, it turns
 * active multiplier icons into their inactive counterparts.
 */
using System;
using TelmeRia.Slot.Components.FeatureBet;
using TelmeRia.Shared.Slot.SlotCommon.Slot262.Config;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot262.IconEnumerator
{
    internal class Slot262IconEnumerator : DefaultIconEnumerator
    {
        private readonly ISlot262MultipliersConfig _multipliersConfig;
        private readonly ISlot262SmartFakeReelsConfig _smartFakeReelsConfig;
        private readonly FeatureBetFeatureManager _betManager;

        /// <summary>
        /// The feature bet id is used directly as a reel index. Reels whose index is greater than
        /// it get inactive multipliers.
        /// </summary>
        private int LastAllowedReel => _betManager.FeatureBetId;

        public Slot262IconEnumerator(ISlot262RegularConfig regularConfig,
                                     ISlot262MultipliersConfig multipliersConfig,
                                     ISlot262SmartFakeReelsConfig smartFakeReelsConfig,
                                     FeatureBetFeatureManager betManager)
            : base(regularConfig.ReelCount, regularConfig.LineCount)
        {
            _multipliersConfig = multipliersConfig;
            _smartFakeReelsConfig = smartFakeReelsConfig;
            _betManager = betManager;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var next = base.GetNext(reelIndex, enumerationIndex);

            // Replacement runs first, so a fake symbol that is an active multiplier is still
            // translated below.
            if (_smartFakeReelsConfig.IconReplaceRules.TryGetValue(next, out var fakeSymbols))
            {
                next = fakeSymbols.RandomElement();
            }

            // Example: with FeatureBetId 2, reels 3 and 4 are past the limit. If next sits at
            // position 1 of RegularActiveMultiplierIcons, the icon at position 1 of
            // RegularInactiveMultiplierIcons is returned. The two lists are matched by position.
            if (reelIndex > LastAllowedReel)
            {
                // translate to inactive multipliers beyond the last allowed reel
                var index = _multipliersConfig.RegularActiveMultiplierIcons.IndexOf(next);
                // IndexOf returns -1 for icons that are not active multipliers, and those pass
                // through unchanged.
                if (index >= 0)
                {
                    return _multipliersConfig.RegularInactiveMultiplierIcons[index];
                }
            }

            return next;
        }
    }
}
