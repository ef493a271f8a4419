/*
 * Bomb inventory: regular and purchased bomb counts, bomb capacity, game time, and double bombs
 * time.
 */
namespace Slots.Common.API.Model.BombStrike
{
    public class BombStrikeInventoryResponse
    {
        public int RegularBombs { get; set; }
        public int PurchasedBombs { get; set; }
        public int BombCapacity { get; set; }
        public long GameTime { get; set; }
        public long DoubleBombsTime { get; set; }
    }
}
