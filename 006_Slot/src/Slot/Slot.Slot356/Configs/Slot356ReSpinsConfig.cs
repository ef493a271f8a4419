/*
 * Integer ids naming four respin variants: regular, double, regular with jackpots, and triple.
 */
namespace TelmeRia.Slot.Slot.Slot356.Configs
{
    public class Slot356ReSpinsConfig
    {
        public const int RegularReSpinsId = 0;
        public const int DoubleReSpinsId = 1;
        public const int RegularReSpinsIdWithJackpots = 2;

        public const int TripleReSpinsId = 3;
    }
}
