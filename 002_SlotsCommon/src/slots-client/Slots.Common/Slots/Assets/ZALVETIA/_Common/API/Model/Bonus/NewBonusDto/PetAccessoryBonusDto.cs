/*
 * Inbox bonus naming a pet accessory id and a feature id string.
 */
namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class PetAccessoryBonusDto: InboxBonusDto
    {
        public int PetAccessoryId { get; set; }
        public string FeatureId { get; set; }
    }
}
