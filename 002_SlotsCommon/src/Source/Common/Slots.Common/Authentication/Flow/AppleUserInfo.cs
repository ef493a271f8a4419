/*
 * Holds the token and the first and last names from an Apple sign-in. The setters are private, so
 * only the constructor sets these values.
 */
namespace Slots.Common.Authentication.Flow
{
    public class AppleUserInfo
    {
        public AppleUserInfo(string token, string firstName, string lastName)
        {
            Token = token;
            FirstName = firstName;
            LastName = lastName;
        }

        public string Token { get; private set; }
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
    }
}
