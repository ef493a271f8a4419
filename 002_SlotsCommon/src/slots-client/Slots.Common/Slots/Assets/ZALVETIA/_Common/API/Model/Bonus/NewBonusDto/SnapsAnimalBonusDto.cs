/*
 * Inbox bonus that carries a single integer item id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class SnapsAnimalBonusDto: InboxBonusDto
    {
        public int ItemId { get; set; }
    }
}
