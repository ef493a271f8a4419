/*
 * Immutable pair of amount and page attribute id, set once in the constructor.
 */
namespace Slots.Common.API.Model.Palace
{
    public class GoldiesBenefitInfo
    {
        public int Amount { get; }

        public int PageAttributeId { get; }

        /// <summary>
        /// Neither value can be changed after construction, since both properties are get-only.
        /// </summary>
        public GoldiesBenefitInfo(int amount, int pageAttributeId) 
        {
            Amount = amount;
            PageAttributeId = pageAttributeId;
        }
    }
}
