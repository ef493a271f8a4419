/*
 * Groups string constants for tile surface kinds and integer ids for map content: negative ids for
 * jackpots and garbage, 0 for nothing, positive ids for coins, chests and bonuses.
 */
namespace TelmeRia.Slot.Slot.Slot310.Map.NameConventions
{
    //хранит соответствия между тайтлом XML и id того что нужно сделать
    public class Slot310TileNameConvention
    {
        public const string Sand = "surface";
        public const string ShoreL = "shore_l";
        public const string ShoreR = "shore_r";
        public const string WaterL = "water_l";
        public const string WaterR = "water_r";
        
        public const int GrandJackpotId = -5;
        public const int MajorJackpotId = -4;
        public const int MinorJackpotId = -3;
        public const int MiniJackpotId = -2;
        public const int GarbageId = -1;
        public const int NothingId = 0;
        public const int CoinId = 1;
        public const int WheelBonusId = 2;
        public const int SmallChestId = 3;
        public const int MediumChestId = 4;
        public const int LargeChestId = 5;
        public const int PickBonusId = 6;
        /// <summary>
        /// These two values equal CoinId and WheelBonusId, so a number alone cannot tell which
        /// group it belongs to.
        /// </summary>
        public const int SkullCrossbonesFs = 1;
        public const int HereBeMonstersFs = 2;
    }
}
