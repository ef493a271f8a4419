/*
 * Plain data holder that pairs a count with a reel grid position.
 */
using JetBrains.Annotations;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot290.Scatter
{
    [UsedImplicitly]
    public class Slot290IconCounterDto
    {
        public int Count { get; set; }
        public Point Position { get; set; }
    }
}
