/*
 * Profile response whose Data field holds the email confirmation result.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class ConfirmEmailResponse : BaseUserProfileResponse
    {
        public ConfirmEmailData Data { get; set; }
    }
}
