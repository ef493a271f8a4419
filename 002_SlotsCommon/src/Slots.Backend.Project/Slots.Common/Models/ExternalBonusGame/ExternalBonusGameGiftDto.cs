/*
 * Inbox bonus dto extended with the external bonus game type it carries.
 */
using Slots.Common.ExternalBonus;

namespace Slots.Common.API.Model.ExternalBonusGame
{
    public class ExternalBonusGameGiftDto : API.Model.Bonus.NewBonusDto.InboxBonusDto
    {
        public ExternalBonusGameType GameType { get; set; }
    }
}
