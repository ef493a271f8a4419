/*
 * Profile gender values, each tagged with a Value string; None, member zero, is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.Authentication.SocialNetwork
{
    public enum SocialGender
    {
        [Value("")]
        None,

        [Value("female")]
        Female,

        [Value("male")]
        Male
    }
}
