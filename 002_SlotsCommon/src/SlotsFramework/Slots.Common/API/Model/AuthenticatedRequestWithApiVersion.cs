/*
 * Request body whose only content is the apiVersion string field.
 */
namespace Slots.Common.API.Model
{
    public class AuthenticatedRequestWithApiVersion
    {
        public string apiVersion;
    }
}
