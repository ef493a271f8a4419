/*
 * Raw bonus choice: an integer id with the benefit units it grants.
 */
using Slots.Common.API.Model.Reward;

namespace Slots.Common.API.Model.InApp
{
    public class UserMessageBonusDto
    {
        public int id;
        public BenefitInfo[] skuUnits;
    }
}
