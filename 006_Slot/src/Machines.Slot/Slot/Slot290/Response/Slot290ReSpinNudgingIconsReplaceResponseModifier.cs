/*
 * On a spin that triggers re-spins, swaps each dynamic icon's id with the reel symbol at its
 * position: the reels receive the dynamic icon's id, and the dynamic icon keeps the symbol it
 * displaced. Afterwards the icon's position is rewritten. A null dynamic icon list leaves the
 * response unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    public class Slot290ReSpinNudgingIconsReplaceResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly ICondition<SpinResponse, SpinResponse> _reSpinTriggerCondition;

        public Slot290ReSpinNudgingIconsReplaceResponseModifier(IConditionProvider conditionProvider)
        {
            _reSpinTriggerCondition = conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsReSpinsTriggered");
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            var viewReels = current.ViewReels;

            if (_reSpinTriggerCondition.IsSatisfied(current, previous))
            {
                var dynamicIcons = current.GetAllDynamicIcons();
                if (dynamicIcons == null)
                {
                    return;
                }
                
                dynamicIcons.ForEach(i =>
                {
                    ModifyIcon(i, viewReels);
                });
            }
        }

        private void ModifyIcon(DynamicIcon icon, List<List<int>> viewReels)
        {
            var id = icon.id;
            
            icon.id = viewReels[icon.position % viewReels.Count][icon.position / viewReels.Count];
            // The old id is written back through ReplaceIcon with the still-flat position, so the
            // division below must come after this call.
            viewReels.ReplaceIcon(icon.position, id);
            
            // Only the quotient is kept, so in the example position 12 becomes 2.
            icon.position /= viewReels.Count;
        }
    }
}
