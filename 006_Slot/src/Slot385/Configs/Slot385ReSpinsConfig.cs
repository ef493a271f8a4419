/*
 * Holds the numeric ids of re-spin modes that carry a multiplier, as constants for comparison.
 */
namespace TelmeRia.Slot.Slot.Slot385.Configs
{
    public class Slot385ReSpinsConfig
    {
        public const int RegularReSpinsIdWithMultiplier = 4;
        public const int DoubleReSpinsIdWithMultiplier = 5;
        public const int RegularReSpinsIdWithJackpotsWithMultiplier = 6;
        public const int TripleReSpinsIdWithMultiplier = 7;
    }
}
