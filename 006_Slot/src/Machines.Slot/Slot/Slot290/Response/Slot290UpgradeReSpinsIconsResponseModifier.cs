/*
 * Works only on spins that continue re-spins, where both the current and the previous response
 * have a positive ReSpinCount. On those spins, every sticky icon on the current view reels is
 * replaced with the icon for the paytable's last state level, taken from the level-to-color
 * mapping. Non-sticky symbols are unchanged.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReponseModifiers;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.Sticky;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Paytable;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot290.Response
{
    public class Slot290UpgradeReSpinsIconsResponseModifier : IResponseModifier<SpinResponse>
    {
        private readonly Slot290PaytableStateHolder _stateHolder;
        private readonly Slot290ReSpinPaytableConfig _paytableConfig;
        private readonly Slot290StickyIconConfig _stickyIconConfig;

        public Slot290UpgradeReSpinsIconsResponseModifier(
            Slot290PaytableStateHolder stateHolder,
            Slot290ReSpinPaytableConfig paytableConfig,
            Slot290StickyIconConfig stickyIconConfig
        )
        {
            _stateHolder = stateHolder;
            _paytableConfig = paytableConfig;
            _stickyIconConfig = stickyIconConfig;
        }

        public void Modify(SpinResponse current, SpinResponse previous)
        {
            // The first re-spin response, whose previous response has ReSpinCount 0, is left as
            // is.
            if (current.ReSpinCount > 0 && previous.ReSpinCount > 0)
            {
                var viewReels = current.ViewReels;
                // The level and its replacement icon are looked up once per response, not per
                // cell.
                var maxLevel = _stateHolder.GetLast().Level;
                var replaceIcon = _paytableConfig.LevelToColorMapping[maxLevel];
                
                viewReels.Foreach((r, l, i) =>
                {
                    ModifyIcon(r, l, replaceIcon.Id, viewReels);
                });
            }
        }
        
        private void ModifyIcon(int reel, int line, int iconId, List<List<int>> viewReels)
        {
            // Unlike the other modifiers, iconId is the replacement and the cell value is read
            // here. Example: with sticky ids 7 and 8 and a replacement of 12, reels [[7,2],[8,7]]
            // become [[12,2],[12,12]].
            if(_stickyIconConfig.Icons.ContainsKey(viewReels[reel][line]))
            {
                viewReels[reel][line] = iconId;
            }
        }
    }
}
