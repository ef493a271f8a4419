/*
 * Creates TTF text nodes, either standalone or inside a container. Also caches remote assets by
 * url and tells whether one is already cached. TextConstants.Ttf holds the ttf type string.
 */
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Assets.Text
{
    public static class TextConstants
    {
        public const string Ttf = "ttf";
    }

    public interface IDynamicAssetsTextFacade
    {
        TtfTextNode2 CreateText(TtfTextParameters parameters);

        TtfTextNode2 CreateTextInContainer(ContainerNode container, TtfTextParameters parameters);

        Task<bool> TryCacheAssetIfNotAsync(string assetUrl, CancellationToken token);

        bool IsAssetCached(string assetUrl);
    }
}
