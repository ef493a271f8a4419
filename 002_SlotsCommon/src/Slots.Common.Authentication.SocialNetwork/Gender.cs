/*
 * Gender values, with lower-case Value strings for Female and Male.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Authentication.SocialNetwork
{
    public enum Gender
    {
        [Value("")]
        None = 0,
        [Value("female")]
        Female = 1,
        [Value("male")]
        Male = 2,
    }
}
