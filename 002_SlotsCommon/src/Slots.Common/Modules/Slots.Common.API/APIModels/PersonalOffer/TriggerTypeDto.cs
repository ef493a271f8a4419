/*
 * Wraps a single TriggerType value.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class TriggerTypeDto
    {
        public TriggerType triggerType { get; set; }
    }
}
