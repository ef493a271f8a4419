/*
 * Wraps the accumulated win as a single long value.
 */
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto
{
    [UsedImplicitly]
    public class Slot336AccumulatedWin
    {
        public long Value { get; set; }
    }
}
