/*
 * Request body holding a single trigger id.
 */
namespace Slots.Common.API.Model.PersonalOffers2
{
    public class TriggerStatusRequest
    {
        public int triggerId;
    }
}
