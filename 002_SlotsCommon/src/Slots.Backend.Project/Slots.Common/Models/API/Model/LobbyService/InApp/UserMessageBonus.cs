/*
 * Wraps one raw bonus entry: the action code becomes an InAppActionType, and each choice keeps its
 * dto key and becomes a UserMessageBonusInfo holding the choice id and benefit units.
 */
using System.Collections.Generic;
using System.Linq;
using Slots.Common.API.Model.Reward;
using Slots.Common.API.Model.InApp;

namespace Slots.Common.API.Model.LobbyService.InApp
{
    public class UserMessageBonus
    {
        public InAppActionType Action { get; }
        public IDictionary<int, UserMessageBonusInfo> Choices { get; }

        public UserMessageBonus(int action, IDictionary<int, UserMessageBonusDto> dto)
        {
            Action = (InAppActionType)action;
            // A null dto map makes ToDictionary throw; the benefit array is shared with the dto,
            // not copied.
            Choices = dto.ToDictionary(b => b.Key, b => new UserMessageBonusInfo(b.Value.id, b.Value.skuUnits));
        }
    }

    public class UserMessageBonusInfo
    {
        public int Id { get; }
        public BenefitInfo[] SkuUnits { get; }

        public UserMessageBonusInfo(int id, BenefitInfo[] benefits)
        {
            Id = id;
            SkuUnits = benefits;
        }
    }
}
