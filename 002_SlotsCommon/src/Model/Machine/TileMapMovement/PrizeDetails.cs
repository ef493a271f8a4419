/*
 * All four members are nullable, so null marks a kind of prize that does not apply.
 */
namespace Slots.Common.API.Model.Machine.TileMapMovement
{
    public class PrizeDetails
    {
        public double? Coins { get; set; }
        public int? BonusId { get; set; }
        public int? JackpotId { get; set; }
        public int? FreeSpins { get; set; }
    }
}
