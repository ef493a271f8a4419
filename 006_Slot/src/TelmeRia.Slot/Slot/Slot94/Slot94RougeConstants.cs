/*
 * Icon indexes of the two dancer symbols: ordinary 12, free spins 13.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot94
{
    [Obsolete("Do not reuse slot 94 infra")]
    class Slot94RougeConstants
    {
        public const int OrdinaryDancerIndex = 12;
        public const int FreeSpinsDancerIndex = 13;
    }
}
