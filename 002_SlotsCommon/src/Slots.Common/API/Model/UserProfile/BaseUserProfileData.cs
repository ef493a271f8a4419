/*
 * Profile data holding a single integer code.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class BaseUserProfileData
    {
        public int Code { get; set; }
    }
}
