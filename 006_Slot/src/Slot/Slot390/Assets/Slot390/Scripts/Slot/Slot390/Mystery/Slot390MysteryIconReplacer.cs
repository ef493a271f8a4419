/*
 * Swaps mystery icons on the reels for the icons that the current spin response says they turn
 * into. It also converts icon grids between their before-replacement and after-replacement forms.
 * IsAnyReplacement and ReplaceIcons read the replacement list from the current spin model.
 * ReplaceIcons writes each target id into the first reel engine flagged active, using its stopped
 * entity or, failing that, its force-stopped one. RevertMysteryIcon and
 * UpdateRespinViewReelsMysteryIcon edit a caller's grid in place, indexed by reel and then line.
 * They use the same replacement records to turn ids back or forward.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model.MysteryIconReplacement;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot390.Mystery
{
    [UsedImplicitly]
    public class Slot390MysteryIconReplacer : ISlot390MysteryIconReplacer
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly Slot390IconsConfig _iconsConfig;

        public Slot390MysteryIconReplacer(
            IMultiReelEngine multiReelEngine,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            Slot390IconsConfig iconsConfig
        )
        {
            _multiReelEngine = multiReelEngine;
            _responseProvider = responseProvider;
            _iconsConfig = iconsConfig;
        }

        public bool IsAnyReplacement()
        {
            // A null anywhere along the chain yields false instead of throwing.
            return _responseProvider.Current?.MysteryIconReplacements?.IconReplacements?.Any() ?? false;
        }

        public void ReplaceIcons()
        {
            var replacements = _responseProvider.Current?.MysteryIconReplacements?.IconReplacements;
            // With nothing to replace, the reels are left untouched.
            if (replacements.IsNullOrEmpty())
            {
                return;
            }

            foreach (var replacement in replacements)
            {
                // Only the position and the from-id go into the index, and ReplaceIcon then uses
                // its reel and line to find the entity to change.
                var iconIndex = new TelmeRia.Core.BaseGame.IconIndex(replacement.Position.X, replacement.Position.Y,
                    replacement.FromIconId, true);

                ReplaceIcon(iconIndex, replacement.ToIconId);
            }
        }

        public void RevertMysteryIcon(List<List<int>> viewReels,
            List<SlotMysteryIconReplacementModel> replacements)
        {
            for (var reel = 0; reel < viewReels.Count; ++reel)
            {
                for (var line = 0; line < viewReels[reel].Count; ++line)
                {
                    var revertIcon = replacements.FirstOrDefault(x =>
                        x.FromIconId != _iconsConfig.GreenIconWithoutMultiplier &&
                        x.Position.X == reel &&
                        x.Position.Y == line &&
                        x.ToIconId == viewReels[reel][line]);

                    if (revertIcon != null)
                    {
                        viewReels[reel][line] = revertIcon.FromIconId;
                    }
                }
            }
        }

        public void UpdateRespinViewReelsMysteryIcon(List<List<int>> viewReels,
            List<SlotMysteryIconReplacementModel> replacements)
        {
            if (replacements.IsNullOrEmpty())
            {
                return;
            }

            for (var reel = 0; reel < viewReels.Count; ++reel)
            {
                for (var line = 0; line < viewReels[reel].Count; ++line)
                {
                    // This is the forward mapping: a cell holding a record's from-id at its
                    // position becomes the to-id, and unlike RevertMysteryIcon no from-id is
                    // excluded.
                    var replacedIcon = replacements.FirstOrDefault(x =>
                        x.Position.X == reel &&
                        x.Position.Y == line &&
                        x.FromIconId == viewReels[reel][line]);

                    if (replacedIcon != null)
                    {
                        viewReels[reel][line] = replacedIcon.ToIconId;
                    }
                }
            }
        }

        private void ReplaceIcon(TelmeRia.Core.BaseGame.IconIndex iconIndex, int iconId)
        {
            // Any exception from the engine calls is swallowed, so one failed replacement does not
            // stop the loop in ReplaceIcons.
            try
            {
                // With no active engine, activeReelEngine is null and every later call is skipped
                // through the null-conditional operators.
                var activeReelEngine = _multiReelEngine.ReelEngines.FirstOrDefault(r => r.Active);

                // The stopped entity is tried first with SetIconId. Only when it is missing does
                // the code fall back to the force-stopped entity and ForceSetIconId. If neither
                // exists, nothing changes.
                var target = activeReelEngine?.GetStopedEntity(iconIndex.Reel, iconIndex.Line);
                if (target != null)
                {
                    activeReelEngine?.SetIconId(iconIndex.Reel, iconIndex.Line, iconId);
                }
                else
                {
                    target = activeReelEngine?.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line);
                    if (target != null)
                    {
                        activeReelEngine?.ForceSetIconId(iconIndex.Reel, iconIndex.Line, iconId);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
