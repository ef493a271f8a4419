/*
 * Where a link came from, each source tagged with a Value string; Unknown is the default.
 */
using Monosyne.Ext;

namespace Slots.Common.DeepLinks
{
    public enum DeepLinkSources
    {
        [Value("unknown")]
        Unknown,

        [Value("deeplink")]
        DeepLink,

        [Value("push")]
        Push,
    }
}
