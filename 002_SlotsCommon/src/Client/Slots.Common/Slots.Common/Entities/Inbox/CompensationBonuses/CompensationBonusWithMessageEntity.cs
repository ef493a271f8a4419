/*
 * Compensation bonus entry that also exposes the bonus's message template as its Text.
 */
using Slots.Common.API.Model.Bonus.NewBonusDto;

namespace Slots.Common.Entities.Inbox.CompensationBonuses
{
    public sealed class CompensationBonusWithMessageEntity : CompensationBonusEntity
    {
        public string Text => _bonus.MessageTemplate;

        public CompensationBonusWithMessageEntity(CompensationBonusDto bonus) : base(bonus)
        {
        }
    }
}
