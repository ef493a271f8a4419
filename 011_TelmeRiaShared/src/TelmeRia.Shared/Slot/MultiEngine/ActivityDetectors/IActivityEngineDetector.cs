/*
 * Decides from view reels and the current and previous spin responses whether an engine is active.
 */
using System.Collections.Generic;

using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.MultiEngine.ActivityDetectors;


public interface IActivityEngineDetector
{
    bool IsActive(List<List<int>> viewReels, SpinResponse current, SpinResponse previous);
}
