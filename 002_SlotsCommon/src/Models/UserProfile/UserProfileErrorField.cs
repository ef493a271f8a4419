/*
 * Identifies which profile field an error refers to, defaulting to Unknown.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public enum UserProfileErrorField
    {
        Unknown = 0,
        UserName = 1,
    }
}
