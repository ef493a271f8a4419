/*
 * Carries one reel's nudge: an offset, the reel's icon tape with dynamic icons written in, and the
 * nudge velocity.
 */
using System.Collections.Generic;
using Monosyne;


namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Nudging
{
    public class Slot290NudgingData
    {
        public int Offset { get; set; }
        public List<int> WinTape { get; set; }
        public Vector2D Velocity { get; set; }
    }
}
