/*
 * Authenticated request that adds a bar type string to the fields it inherits.
 */
namespace Slots.Common.API.Model.Bar
{
    public class CreateBarRequest : AuthenticatedRequest
    {
        public string type;
    }
}
