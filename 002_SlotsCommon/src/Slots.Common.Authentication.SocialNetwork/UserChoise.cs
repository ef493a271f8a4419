/*
 * The user's choice, starting at None 0, then Accept and Decline.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Authentication.SocialNetwork
{
    public enum UserChoise
    {
        None = 0,
        Accept = 1,
        Decline = 2,
    }
}
