/*
 * Names the seven re-spin mode ids, 0 to 6: three single colours, three two-colour pairs and the
 * one with all three.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot336.ReSpin
{
    public class Slot336ReSpinModes
    {
        // Single
        public const int BlueReSpin = 0;
        public const int GreenReSpin = 1;
        public const int RedReSpin = 2;
        // Dual
        public const int BlueGreenReSpin = 3;
        public const int BlueRedReSpin = 4;
        public const int GreenRedReSpin = 5;
        // Triple
        public const int BlueGreenRedReSpin = 6;
    }
}
