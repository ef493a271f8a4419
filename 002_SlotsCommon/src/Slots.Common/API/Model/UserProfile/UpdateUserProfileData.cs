/*
 * Empty data type with no fields.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class UpdateUserProfileData
    {
    }
}
