/*
 * Holds the integer symbol ids used by slot 138 code as named compile-time constants; the class
 * has no state or behaviour of its own.
 */
namespace TelmeRia.Slot.Slot.Slot138
{
    internal class Slot138Constants
    {
        public const int LeprechaunId = 5;

        public const int SubstitutedWildX2Id = 22;
        public const int SubstitutedWildX3Id = 23;
        public const int CollectibleLeprechaunId = 16;

        public const int ScatterId = 1;
        public const int FsScatterId = 21;

        public const int FairyToLeprechaunId = 17;
        public const int HatToLeprechaunId = 18;
        public const int SmokingPipeToLeprechaunId = 19;
        public const int HorseshoeToLeprechaunId = 20;

        /// <summary>
        /// The plain wild ids are 3 and 4, while their substituted counterparts above are 22 and
        /// 23.
        /// </summary>
        public const int WildX2Id = 3;
        public const int WildX3Id = 4;
    }
}
