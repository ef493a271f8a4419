/*
 * Builds absolute image URLs: Initialize joins the remote assets base address, a configured path
 * and an optional resolution segment into a base URI, and GetFullImagePath appends an image URL to
 * it.
 */
using System;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Network;
using Slots.Common.Utils;

namespace Slots.Common.Images
{
    public class ImagePathProvider
    {
        private Uri _baseUri;
        private readonly DynamicConfig _dynamicConfig;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IUriResolver _uriResolver;

        public bool NeedAddResolution { get; set; }

        public ImagePathProvider(DynamicConfig dynamicConfig, ILantavexDeviceInfo deviceInfo, IUriResolver uriResolver)
        {
            _dynamicConfig = dynamicConfig;
            _deviceInfo = deviceInfo;
            _uriResolver = uriResolver;
        }

        /// <summary>
        /// Must run before GetFullImagePath, and NeedAddResolution must be set first because it is
        /// only read here.
        /// </summary>
        public void Initialize(string downloadImagesValue)
        {
            var serverPath = _uriResolver.GetRemoteAssetsBaseAddress();
            var pathFromTemplates = _dynamicConfig.GetValue<string>("download_images:" + downloadImagesValue);
            // With a resources size of 1920 by 1080 the segment is "1920x1080"; otherwise an empty
            // string is appended.
            var resolution = NeedAddResolution
                ? $"{_deviceInfo.ResourcesSize.Width}x{_deviceInfo.ResourcesSize.Height}"
                : string.Empty;

            _baseUri = new Uri(serverPath)
                .Append(pathFromTemplates)
                .Append(resolution);
        }
        
        public string GetFullImagePath(string imageUrl)
        {
            return _baseUri.Append(imageUrl).AbsoluteUri;
        }
    }
}
