/*
 * Swaps each dynamic icon's id with the symbol at its position in the response's view reels and
 * sets the icon's value to its reel index; nothing changes when the response has no dynamic icons.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;
using Slots.Common.Utils;


namespace TelmeRia.Slot.Slot.Slot310.Response
{
    public class Slot310FreeSpinNudgingIconsReplaceResponseModifier : IResponseModifier<SpinResponse>
    {
        public void Modify(SpinResponse current, SpinResponse previous)
        {
            var viewReels = current.ViewReels;
            var symbols = current.GetAllDynamicIcons();
            if (symbols != null && symbols.Any())
                symbols.ForEach(i => ModifyIcon(i, viewReels));
        }

        private void ModifyIcon(DynamicIcon icon, List<List<int>> viewReels)
        {
            var originIconId = icon.id;
            // Positions run across reels first, so with 5 reels position 7 reads viewReels[2][1];
            // the cell is read before ReplaceIcon is called for the same position.
            icon.id = viewReels[icon.position % viewReels.Count][icon.position / viewReels.Count];
            viewReels.ReplaceIcon(icon.position, originIconId);
            // For position 7 with 5 reels, value becomes 2.
            icon.value = icon.position % viewReels.Count;
        }
    }
}
