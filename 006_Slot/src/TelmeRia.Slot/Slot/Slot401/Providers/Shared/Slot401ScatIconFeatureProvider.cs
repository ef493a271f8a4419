/*
 * Moves respin prize icons on the visible reels over to the first scatter icon. It also keeps a
 * map from each moved position back to the icon it replaced, so that icon can be put back or
 * reported. CheckForScatIconFeature scans a fresh spin and keeps the swap only when six or more
 * prize icons are showing. ReplaceLandedCashIconWithScatIcon applies the same swap to newly stuck
 * positions. The two Get methods rebuild the position map from a replacements DTO whose keys carry
 * coordinates. All of them write into ReSpinStickyIconReplacements on the model, which the caller
 * must create first.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot401.Configs;
using TelmeRia.Slot.Slot.Slot401.Model;
using Monosyne;
using System;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Providers.Shared
{
    public class Slot401ScatIconFeatureProvider
    {
        private readonly Slot401MainConfig _mainConfig;

        public Slot401ScatIconFeatureProvider(
            Slot401MainConfig mainConfig)
        {
            _mainConfig = mainConfig;
        }

        public void CheckForScatIconFeature(Slot401MaasSpinModel model)
        {
            // A new list is made on each call, so positions recorded for an earlier spin never
            // carry over into this one.
            model.ScatIconsFeatureActive = new List<KeyValuePair<int, int>>();

            for (var i = 0; i < model.ViewReels.Count; i++)
            {
                for (var j = 0; j < model.ViewReels[i].Count; j++)
                {
                    if (_mainConfig.Icons.ReSpinPrizeIcons.Contains(model.ViewReels[i][j]))
                    {
                        model.ScatIconsFeatureActive.Add(new KeyValuePair<int, int>(i, j));
                        // Dictionary Add throws if the position is already a key, so the
                        // replacement map must hold no entry for this spin's positions when the
                        // scan starts.
                        model.ReSpinStickyIconReplacements.Add(new KeyValuePair<int, int>(i, j), model.ViewReels[i][j]);
                        model.ViewReels[i][j] = _mainConfig.Icons.ScatterIcons[0];
                    }
                }
            }

            // Below six, every swap is undone. With five prize icons, each one gets its original
            // icon back from the map and both collections end up empty. With six or more, they all
            // stay as scatters.
            if (model.ScatIconsFeatureActive.Count < 6)
            {
                foreach (var position in model.ScatIconsFeatureActive)
                {
                    model.ViewReels[position.Key][position.Value] = model.ReSpinStickyIconReplacements[position];
                }

                model.ScatIconsFeatureActive.Clear();
                model.ReSpinStickyIconReplacements.Clear();
            }
        }

        public void ReplaceLandedCashIconWithScatIcon(Slot401MaasSpinModel model)
        {
            // Only newly stuck positions that show a prize icon right now are swapped; other
            // positions are left as they are.
            foreach (var position in model.ReSpinsNewStickyIcons.Positions)
            {
                // Position.X indexes the reel list and Position.Y the row within it, the same
                // order CheckForScatIconFeature uses for i and j.
                if (_mainConfig.Icons.ReSpinPrizeIcons.Contains(model.ViewReels[position.X][position.Y]))
                {
                    model.ReSpinStickyIconReplacements.Add(new KeyValuePair<int, int>(position.X, position.Y), model.ViewReels[position.X][position.Y]);
                    model.ViewReels[position.X][position.Y] = _mainConfig.Icons.ScatterIcons[0];
                }
            }
        }

        public void GetRestoredStickyIconsReplacement(Slot355ReplacementsDto source, Slot401MaasSpinModel target)
        {
            foreach (var replacement in source.Replacements)
            {
                // Keys are split on underscores, and the second and third parts are read as x and
                // y, so a key such as prefix_2_3 becomes (2, 3). A key with fewer parts or
                // non-numeric parts makes this throw.
                var positions = replacement.Key.Split('_');
                var x = int.Parse(positions[1]);
                var y = int.Parse(positions[2]);
                // Only the icon from toIcon is kept for each position; any other data in the
                // replacement value is ignored.
                target.ReSpinStickyIconReplacements.Add(new KeyValuePair<int, int>(x, y), replacement.Value.toIcon);
            }
        }

        /// <summary>
        /// Uses the same key parsing as GetRestoredStickyIconsReplacement but writes into a
        /// start-game model. The model's replacement map must already exist.
        /// </summary>
        public void GetStartGameStickyIconsReplacement(Slot355ReplacementsDto source,
            Slot401MaasStartGameModel target)
        {
            foreach (var replacement in source.Replacements)
            {
                var positions = replacement.Key.Split('_');
                var x = int.Parse(positions[1]);
                var y = int.Parse(positions[2]);
                target.ReSpinStickyIconReplacements.Add(new KeyValuePair<int, int>(x, y), replacement.Value.toIcon);
            }
        }
    }
}
