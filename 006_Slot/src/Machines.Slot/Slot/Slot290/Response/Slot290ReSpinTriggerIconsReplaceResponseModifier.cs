/*
 * When the re-spins trigger condition holds for the current and previous responses, rewrites the
 * current view reels in place. Every symbol with an entry in the re-spin trigger mapping is
 * replaced by its mapped id, and other symbols stay. On other spins the reels are untouched.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot290.Config;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    public class Slot290ReSpinTriggerIconsReplaceResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly ISlot290ReplaceIconsConfig _replaceIconsConfig;
        private readonly ICondition<SpinResponse, SpinResponse> _reSpinTriggerCondition;

        public Slot290ReSpinTriggerIconsReplaceResponseModifier(
            ISlot290ReplaceIconsConfig replaceIconsConfig,
            IConditionProvider conditionProvider
        )
        {
            _replaceIconsConfig = replaceIconsConfig;
            _reSpinTriggerCondition =
                conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsReSpinsTriggered");
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            var viewReels = current.ViewReels;
           
            if (_reSpinTriggerCondition.IsSatisfied(current, previous))
            {
                viewReels.Foreach((r, l, i) =>
                {
                    ModifyIcon(r, l, i, viewReels);
                });
            }
        }

        private void ModifyIcon(int reel, int line, int iconId, List<List<int>> viewReels)
        {
            if (_replaceIconsConfig.ReSpinTriggerIconsMapping.TryGetValue(iconId, out var replaceIconId))
            {
                viewReels[reel][line] = replaceIconId;
            }
        }
    }
}
