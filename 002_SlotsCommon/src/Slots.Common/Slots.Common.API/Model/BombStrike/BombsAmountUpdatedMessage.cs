/*
 * Message with updated bomb counts and capacity, plus how many bombs were added.
 */
namespace Slots.Common.API.Model.BombStrike
{
    public class BombsAmountUpdatedMessage
    {
        public int RegularBombs { get; set; }
        public int PurchasedBombs { get; set; }
        public int BombCapacity { get; set; }
        public int BombsAdded { get; set; }
    }
}
