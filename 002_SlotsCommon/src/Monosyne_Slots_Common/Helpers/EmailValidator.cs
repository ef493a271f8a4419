/*
 * Checks an email string against a fixed regular expression, case-insensitively, with a one-second
 * match limit.
 */
using System;
using System.Text.RegularExpressions;

namespace Slots.Common.Helpers
{
    public class EmailValidator : IEmailValidator
    {
        private const string Pattern = @"^[-]*\w+([-+.']\w+)*[-]*@(\[*\w+)([-.]\w+)*\.\w+([-.]\w+\])*$";

        public bool IsValid(string email)
        {
            TimeSpan matchTimeout = TimeSpan.FromSeconds(1);

            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            try
            {
                // Null, empty or whitespace input and a match that runs past the one-second
                // timeout all return false rather than throwing.
                return Regex.IsMatch(email, Pattern,
                                     RegexOptions.IgnoreCase, matchTimeout);
            }
            catch (RegexMatchTimeoutException)
            {
                return false;
            }
        }
    }
}
