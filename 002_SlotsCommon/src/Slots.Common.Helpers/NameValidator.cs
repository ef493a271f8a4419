/*
 * Accepts a name only when it is non-blank and made up solely of ASCII letters: "Anna" passes and
 * "Anna1" fails.
 */
using System.Text.RegularExpressions;

namespace Slots.Common.Helpers
{
    public class NameValidator : INameValidator
    {
        private const string Pattern = "^[a-zA-Z]+$";

        public bool IsValid(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && Regex.IsMatch(name, Pattern, RegexOptions.IgnoreCase);
        }
    }
}
