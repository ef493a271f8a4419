/*
 * Blanks every reel of the engines the mode switcher assigns to mode 1 by forcing the empty icon
 * id into each reel's rows.
 */
namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;

using System;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using Configs;
using TelmeRia.Shared.Slot.ReelEngineInfra;

public class Slot349ReSpinReelStateController(
    IMultiReelEngine multiReelEngine,
    Slot349Config slotConfig)
{
  private readonly IMultiReelEngine _multiReelEngine = multiReelEngine;
  private readonly Slot349Config _slotConfig = slotConfig;

  public void ClearReels()
  {
    foreach (var engineId in _slotConfig.Switcher.GetModeEngineIndexes(1))
    {
      var engine = _multiReelEngine.ReelEngines[engineId];
      for (int i = 0; i < engine.ReelConfig.ReelCount; i++)
        SetIconId(engineId, i, _slotConfig.Icons.EmptyIconId);
    }
  }

  private void SetIconId(int engineIndex, int reelId, int iconId)
  {
    // Rows 0 to 3 and -1 to -3 are written in turn; any failure is swallowed, which skips the
    // remaining rows of that reel but lets ClearReels go on to the next reel.
    try
    {
      var reelEngine = _multiReelEngine.ReelEngines[engineIndex];

      reelEngine.ForceSetIconId(reelId, 0, iconId);
      reelEngine.ForceSetIconId(reelId, 1, iconId);
      reelEngine.ForceSetIconId(reelId, 2, iconId);
      reelEngine.ForceSetIconId(reelId, 3, iconId);
      reelEngine.ForceSetIconId(reelId, -1, iconId);
      reelEngine.ForceSetIconId(reelId, -2, iconId);
      reelEngine.ForceSetIconId(reelId, -3, iconId);
    }
    catch (Exception)
    {
      // ignored
    }
  }
}
