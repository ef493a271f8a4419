/*
 * Inbox bonus carrying a long points amount.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class Challenges2BarPointsBonusDto: InboxBonusDto
    {
        public long Amount { get; set; }
    }
}
