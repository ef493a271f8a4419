/*
 * Engine activity detector that reports every engine as active, whatever reels and responses it is
 * given, ignoring all three arguments.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors
{
  internal class AlwaysActiveEngineDetector : IActivityEngineDetector
  {
    public bool IsActive(
      List<List<int>> viewReels,
      SpinResponse current,
      SpinResponse previous)
    {
      return true;
    }
  }
}
