/*
 * Request carrying an email confirmation token.
 */
namespace Slots.Common.API.Model.UserProfile
{
    public class ConfirmEmailRequest
    {
        public string confirmationToken;
    }
}
