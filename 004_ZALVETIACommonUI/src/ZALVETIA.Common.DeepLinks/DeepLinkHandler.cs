using System;
using System.Collections.Generic;
using System.Linq;

using Slots.Common.DeepLinks;
using Slots.Common.DeviceInfo;

namespace ZALVETIA.Common.DeepLinks
{
    /// <summary>
    /// Takes the deep links the platform delivers, keeps the last one (also in the user settings, so a link that
    /// opened the app is known after a restart) and tells the listeners.
    /// </summary>
    public abstract class DeepLinkHandler : IDeepLinkHandler
    {
        public const string LastLinkKey = "LastDeepLink";
        private static readonly string[] DeferredLinkParams = { "deep_link_value", "af_dp", "link" };

        private readonly IKeyValueStorage _userSettings;

        protected DeepLinkHandler(IKeyValueStorage userSettings)
        {
            _userSettings = userSettings;
        }

        public event Action<DeepLinkData> LinkHandled;

        public DeepLinkData LastLink { get; protected set; }

        public bool HandleLink(DeepLinkData linkData)
        {
            if (string.IsNullOrEmpty(linkData?.Link))
                return false;

            LastLink = linkData;
            _userSettings?.Put(LastLinkKey, linkData.Link);
            LinkHandled?.Invoke(linkData);
            return true;
        }

        public bool HandleUri(Uri uri)
        {
            return uri != null && HandleLink(new DeepLinkData(uri.ToString(), DeepLinkSources.DeepLink, GetLinkType()));
        }

        // Conversion data of an install (attribution): the link the user followed before the app was installed.
        public bool HandleParams(IDictionary<string, string> data)
        {
            var link = DeferredLinkParams.Select(key => data != null && data.TryGetValue(key, out var value) ? value : null)
                .FirstOrDefault(value => !string.IsNullOrEmpty(value));

            return link != null && HandleLink(new DeepLinkData(link, DeepLinkSources.DeepLink, LinkType.DeferredDeepLink));
        }

        // Links delivered while the app runs or opens it are direct deep links; deferred ones come via HandleParams.
        protected LinkType GetLinkType()
        {
            return LinkType.DeepLink;
        }
    }
}
