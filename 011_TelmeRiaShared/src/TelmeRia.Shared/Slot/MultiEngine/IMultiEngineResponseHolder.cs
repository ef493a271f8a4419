/*
 * Holds three arrays from a multi-engine response (view reels, win lines and active flags) plus a
 * Clear method.
 */
namespace TelmeRia.Slot.MultiEngine;

using System.Collections.Generic;

using TelmeRia.Core.ReelNetAPI.Model;

public interface IMultiEngineResponseHolder
{
    List<List<int>>[] SubViewReels { get; }
    List<Line>[] SubWinLines { get; }
    bool[] IsActiveEngines { get; }
    void Clear();
}
