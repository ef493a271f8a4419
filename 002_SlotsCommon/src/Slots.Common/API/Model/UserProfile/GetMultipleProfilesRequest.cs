/*
 * Request passing the profile ids as one string.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class GetMultipleProfilesRequest
    {
        public string ids;
    }
}
