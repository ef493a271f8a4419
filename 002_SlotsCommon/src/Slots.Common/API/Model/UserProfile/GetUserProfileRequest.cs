/*
 * Requests a profile by field names; Empty holds a zero-length Fields array.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class GetUserProfileRequest
    {
        public static readonly GetUserProfileRequest Empty = new GetUserProfileRequest { Fields = new string[] { } };

        public string[] Fields;
    }
}
