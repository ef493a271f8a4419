/*
 * When the free-spins trigger condition holds for the current and previous responses, rewrites the
 * current view reels in place. Every symbol with an entry in the scatter mapping is replaced by
 * its mapped id, and other symbols stay. On other spins nothing changes.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot290.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    public class Slot290ScatterIconsReplaceResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly ISlot290ReplaceIconsConfig _replaceIconsConfig;
        private readonly ICondition<SpinResponse, SpinResponse> _freeSpinCondition;

        public Slot290ScatterIconsReplaceResponseModifier(
            ISlot290ReplaceIconsConfig replaceIconsConfig,
            IConditionProvider conditionProvider
        )
        {
            _replaceIconsConfig = replaceIconsConfig;
            _freeSpinCondition =
                conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsFreeSpinsTriggered");
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            var viewReels = current.ViewReels;
           
            if (_freeSpinCondition.IsSatisfied(current, previous))
            {
                viewReels.Foreach((r, l, i) =>
                {
                    ModifyScatterIcon(r, l, i, viewReels);
                });
            }
        }

        private void ModifyScatterIcon(int reel, int line, int iconId, List<List<int>> viewReels)
        {
            if (_replaceIconsConfig.ScatterIconsMapping.TryGetValue(iconId, out var replaceIconId))
            {
                viewReels[reel][line] = replaceIconId;
            }
        }
    }
}
