/*
 * Rewrites, in place, the icons of each engine that belongs to the free-spin mode. The
 * empty-scatter icon becomes a random big scatter icon, and any other icon is swapped through the
 * big-icon replacement table.
 */
using System.Collections.Generic;
using Monosyne.Ext.Utils;
using TelmeRia.Slot.Slot.Slot409.Configs;

namespace TelmeRia.Slot.Slot.Slot409.Features.ViewReels
{
  public class Slot409ViewReelsModifier : ISlot409ViewReelsModifier
  {    
    private readonly Slot409IconsConfig _iconsConfig;
    private readonly Slot409SwitcherConfig _switcherConfig;

    public Slot409ViewReelsModifier(Slot409IconsConfig iconsConfig, Slot409SwitcherConfig switcherConfig)
    {
      _iconsConfig = iconsConfig;
      _switcherConfig = switcherConfig;
    }
    
    public void UpdateViewReels(List<List<int>> viewReels)
    {
      var engineIndexes = _switcherConfig.GetModeEngineIndexes(
        _switcherConfig.FreeSpinSlotMode);
      
      foreach (var index in engineIndexes)
      {
        for(var i = 0; i < viewReels[index].Count; i++)
        {
          var icon = viewReels[index][i];
          // When the replacement table is null the icon is kept; otherwise the icon is used as the
          // index. Example: icon 3, with 13 at index 3, becomes 13.
          viewReels[index][i] = icon == _iconsConfig.EmptyScatIcon 
            ? RandomUtils.RandomElement(_iconsConfig.ScatBigIconsIds) 
            : _iconsConfig.RegularBigIconReplacementIds?[icon] ?? icon;
        }
      }
    }
  }
}
