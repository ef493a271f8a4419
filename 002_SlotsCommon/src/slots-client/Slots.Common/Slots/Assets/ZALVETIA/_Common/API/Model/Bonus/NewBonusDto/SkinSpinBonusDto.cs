/*
 * Inbox bonus that carries one integer skin id.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class SkinSpinBonusDto: InboxBonusDto
    {
        public int SkinId { get; set; }
    }
}
