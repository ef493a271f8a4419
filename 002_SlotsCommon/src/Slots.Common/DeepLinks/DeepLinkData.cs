/*
 * Immutable holder pairing a deep link string with its source and link type.
 */
namespace Slots.Common.DeepLinks
{
    public class DeepLinkData
    {
        public LinkType LinkType { get; }
        public readonly string Link;
        public readonly DeepLinkSources Source;

        public DeepLinkData(string link, DeepLinkSources source, LinkType linkType)
        {
            LinkType = linkType;
            Link = link;
            Source = source;
        }
    }
}
