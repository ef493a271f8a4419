/*
 * Base for profile responses: an integer code plus error type and description strings.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class BaseUserProfileResponse
    {
        public int Code { get; set; }
        public string error_type { get; set; }
        public string error_description { get; set; }
    }
}
