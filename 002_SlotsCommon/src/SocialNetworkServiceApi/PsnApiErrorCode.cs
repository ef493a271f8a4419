/*
 * API error codes; NoDataForUser is a positive 111, and the others are negative.
 */
namespace Slots.Common.Authentication.SocialNetwork
{
    public enum PsnApiErrorCode
    {
        NoDataForUser = 111,
        IncorrectToken = -121,
        TooManyFriends = -123,
        IncorrectSource = -124,
    }
}
