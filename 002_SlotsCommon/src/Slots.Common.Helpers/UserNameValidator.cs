/*
 * Classifies a user name as blank, as containing a character outside the allowed set, or as valid.
 * The allowed set is ASCII letters, digits, space and a fixed list of punctuation and arithmetic
 * symbols.
 */
using System.Text.RegularExpressions;

namespace Slots.Common.Helpers
{
    public class UserNameValidator : IUserNameValidator
    {
        private const string Pattern = @"^[a-zA-Z\d \.,:;'""\(\!\?\)\+\-\*/=]+$";

        public UserNameValidationResult Validate(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return UserNameValidationResult.NullOrWhiteSpace;
            }
            
            if (!Regex.IsMatch(name, Pattern, RegexOptions.IgnoreCase))
            {
                return UserNameValidationResult.InvalidCharacter;
            }

            return UserNameValidationResult.Successful;
        }
    }
}
