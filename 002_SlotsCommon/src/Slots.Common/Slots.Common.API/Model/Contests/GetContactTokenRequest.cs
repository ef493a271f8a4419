/*
 * Request holding a contact id in a lowercase public field.
 */
namespace Slots.Common.API.Model.Contests
{
    public class GetContactTokenRequest
    {
        public long contactId;
    }
}
