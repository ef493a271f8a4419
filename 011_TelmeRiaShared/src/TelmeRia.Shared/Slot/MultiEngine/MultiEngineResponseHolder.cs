using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Shared.Slot.MultiEngine
{
    /// <summary>The part of the last response that each reel engine of a multi engine slot shows: its view reels, its win lines and whether it is active.</summary>
    public class MultiEngineResponseHolder : IMultiEngineResponseHolder
    {
        public List<List<int>>[] SubViewReels { get; }
        public List<Line>[] SubWinLines { get; }
        public bool[] IsActiveEngines { get; }

        public MultiEngineResponseHolder(int enginesCount)
        {
            SubViewReels = new List<List<int>>[enginesCount];
            SubWinLines = new List<Line>[enginesCount];
            IsActiveEngines = new bool[enginesCount];
        }

        public void Clear()
        {
            Array.Clear(SubViewReels, 0, SubViewReels.Length);
            Array.Clear(SubWinLines, 0, SubWinLines.Length);
            Array.Clear(IsActiveEngines, 0, IsActiveEngines.Length);
        }
    }
}
