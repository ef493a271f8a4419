/*
 * Builds the decorative reels shown while spinning. It takes a copy of the regular-spin reel
 * strips and swaps every mystery icon for one of the icons that the mystery replacement config
 * maps it to. Each call picks the replacements again, so two calls can return different reels.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot340.FakeReels;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot339.FakeReels
{


    internal class Slot339FakeReelsProvider : IFakeReelsProvider
    {
        private readonly IGameConfig _gameConfig;
        private readonly ICondition _isFreeSpins;
        private readonly ICondition _isBaseGame;
        private readonly ISlot340MysteryReplacementConfig _replacementConfig;

        public Slot339FakeReelsProvider(
            IConditionProvider conditionProvider, 
            IGameConfig gameConfig,
            ISlot340MysteryReplacementConfig replacementConfig)
        {
            _gameConfig = gameConfig;
            _replacementConfig = replacementConfig;
            _isBaseGame = conditionProvider.GetCondition<ICondition>("IsRegularSpins");
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
        }

        public List<List<int>> GetFakeReels()
        {
            // Each strip is copied into its own list, so the in-place swaps below change only the
            // copy and leave the config's SpinedReels untouched.
            var reels = _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();

            for (int i = 0; i < reels.Count; i++)
            {
                for (int j = 0; j < reels[i].Count; j++)
                {
                    var icon = reels[i][j];
                    // Icons with no entry in the mapping stay as they are. For example, with
                    // mapping 5 -> [7, 8], the strip [5, 2] becomes [7, 2] or [8, 2].
                    if (_replacementConfig.MysteryIconReplacementsMapping.ContainsKey(icon))
                    {
                        var randomIcon = _replacementConfig.MysteryIconReplacementsMapping[icon].RandomElement();
                        reels[i][j] = randomIcon;
                    }                        
                }
            }

            // The result is copied once more, so callers get fresh list objects.
            return reels.Select(l => l.ToList()).ToList();
        }
    }
}
