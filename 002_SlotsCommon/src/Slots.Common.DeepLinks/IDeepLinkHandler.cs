/*
 * Accepts a link as data, as a Uri or as a parameter map, each call returning a bool. The
 * LinkHandled event and LastLink expose handled links.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.DeepLinks
{
    public interface IDeepLinkHandler
    {
        event Action<DeepLinkData> LinkHandled;
        DeepLinkData LastLink { get; }

        bool HandleLink(DeepLinkData linkData);
        bool HandleUri(Uri uri);
        bool HandleParams(IDictionary<string, string> data);
    }
}
