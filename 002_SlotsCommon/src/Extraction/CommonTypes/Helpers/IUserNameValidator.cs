/*
 * Validates a user name into a result enum that tells success apart from a null or whitespace name
 * and from a name with an invalid character.
 */
namespace Slots.Common.Helpers
{
    public interface IUserNameValidator
    {
        UserNameValidationResult Validate(string name);
    }

    public enum UserNameValidationResult
    {
        Successful,
        NullOrWhiteSpace,
        InvalidCharacter
    }
}
