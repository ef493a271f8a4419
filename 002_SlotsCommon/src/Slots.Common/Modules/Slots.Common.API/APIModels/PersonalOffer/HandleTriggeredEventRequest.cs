/*
 * Authenticated request with an int trigger type and offer ids packed into one string.
 */
namespace Slots.Common.API.Model.PersonalOffer
{
    public class HandleTriggeredEventRequest : AuthenticatedApiWithUnderlineRequest
    {
        public int trigger_type;
        public string offer_ids;
    }
}
