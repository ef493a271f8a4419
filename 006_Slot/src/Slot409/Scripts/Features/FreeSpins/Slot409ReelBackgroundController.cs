/*
 * Switches each game mode's reel background node between its "fs" and "default" state-machine
 * states. The nodes matching "reel_bg_{0}" are searched for once, on the first call, and that list
 * is then indexed by game mode, so the mode must be a valid position in it.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Slot.Scene;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Nodes.Containers;

namespace TelmeRia.Slot.Slot.Slot409.Features.FreeSpins
{
  public class Slot409ReelBackgroundController
  {
    private readonly Lazy<List<ControlNode>> _reelBackgrounds;
    
    public Slot409ReelBackgroundController(ISlotSceneProvider slotSceneProvider)
    {
      _reelBackgrounds = new Lazy<List<ControlNode>>(() => slotSceneProvider.SlotScene
        .FindAllByPattern<ControlNode>("reel_bg_{0}"));
    }
    
    public void ShowGiantState(int gameMode)
    {
      _reelBackgrounds.Value[gameMode].PostStateMachineEvent("fs");
    }

    public void ShowDefaultState(int gameMode)
    {
      _reelBackgrounds.Value[gameMode].PostStateMachineEvent("default");
    }
  }
}
