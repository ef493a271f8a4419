/*
 * Profile response carrying an array of field validation errors.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class UpdateUserProfileResponse : BaseUserProfileResponse
    {
        public UpdateUserProfileError[] Errors { get; set; }
    }
}
