/*
 * Contract for downloaded background images: verify an image from update info, check
 * asynchronously whether one is available, and get it by type as a SpriteNode.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Model.DownloadedBackgroundImages
{
    public interface IDownloadBackgroundImagesManager : IDisposable
    {
        Task VerifyImageOnUpdateAsync(DownloadBackgroundImageInfo info);
        SpriteNode GetImage(DownloadBackgroundImageType downloadBackgroundImageType);
        Task<bool> IsImageAvailableAsync(DownloadBackgroundImageType downloadBackgroundImageType);
    }
}
