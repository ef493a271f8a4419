/*
 * Builds display names for social-network users, friends and highscore entries, and substitutes a
 * fallback text when names are missing. The user's own record falls back to "You", and friends and
 * highscore entries fall back to "Anonymous Player". Every full-name variant goes through one
 * shared joiner.
 */
using Slots.Common.Lobby.Model;

namespace Slots.Common.Authentication.SocialNetwork
{
    public static class SocialNetworkExtensions
    {
        private const string EMPTY_NAME_TEMPLATE = "You";

        private const string ANONYMOUS_NAME_TEMPLATE = "Anonymous Player";

        public static string GetFistName(this SocialNetworkUserInfo userInfo)
        {
            if (string.IsNullOrEmpty(userInfo.FirstName))
            {
                return EMPTY_NAME_TEMPLATE;
            }

            return userInfo.FirstName;
        }

        public static string GetFistName(this SocialNetworkFriend friend)
        {
            if (string.IsNullOrEmpty(friend.Name))
            {
                return ANONYMOUS_NAME_TEMPLATE;
            }

            return friend.Name;
        }

        public static string GetFullName(this SocialNetworkUserInfo userInfo)
        {
            return GetInternalFullName(userInfo.FirstName, userInfo.LastName, EMPTY_NAME_TEMPLATE);
        }

        public static string GetFullName(this UserHighscoreItem userHighscoreItem)
        {
            return GetInternalFullName(userHighscoreItem.firstName, userHighscoreItem.lastName, ANONYMOUS_NAME_TEMPLATE);
        }

        public static string GetFriendFullName(string firstName, string lastName)
        {
            return GetInternalFullName(firstName, lastName, ANONYMOUS_NAME_TEMPLATE);
        }

        /// <summary>
        /// Returns the fallback only when both parts are null or empty. Otherwise it joins the
        /// parts that are present with one space, so ("Ann", null) gives "Ann", (null, "Lee") gives
        /// "Lee" and ("Ann", "Lee") gives "Ann Lee".
        /// </summary>
        private static string GetInternalFullName(string firstName, string lastName, string defaulName)
        {
            if (string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(lastName))
            {
                return defaulName;
            }

            var fullName = firstName;
            if (!string.IsNullOrEmpty(lastName))
            {
                // The space is added only when a first name comes before it, so a lone last name
                // gets no leading space.
                fullName += (string.IsNullOrEmpty(fullName) ? string.Empty : " ") + lastName;
            }

            return fullName;
        }
    }
}
