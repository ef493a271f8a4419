using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.API;
using Slots.Common.Models;

namespace ZALVETIA.Common.Model.DynamicAssets
{
    /// <summary>
    /// The dynamic assets of a feature (a personal offer's or a challenge's look): the images and texts of one asset
    /// pack, preloaded by the names the feature lists, then read by name.
    /// </summary>
    public abstract class DynamicAssetsBase
    {
        private readonly Game _game;
        private readonly IDynamicAssetsService _assetsService;
        private readonly Dictionary<string, byte[]> _images = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();
        private string _assetKey;

        protected DynamicAssetsBase(Game game, IDynamicAssetsService assetsService)
        {
            _game = game;
            _assetsService = assetsService;
        }

        /// <summary>The names of the assets the feature reads.</summary>
        protected abstract string[] GetAllAssetNames();

        public async Task PreloadAsync(long assetId, CancellationToken token = default(CancellationToken))
        {
            _assetKey = assetId.ToString();
            var names = GetAllAssetNames();
            Keep(await _assetsService.GetImageAssetsWithCache(assetId, names, token));
            Keep(await _assetsService.GetTextAssetsWithCache(assetId, names, token));
        }

        public async Task PreloadAsync(string assetKey, CancellationToken token = default(CancellationToken))
        {
            _assetKey = assetKey;
            var names = GetAllAssetNames();
            Keep(await _assetsService.GetImageAssetsWithCache(assetKey, names, token));
            Keep(await _assetsService.GetTextAssetsWithCache(assetKey, names, token));
        }

        /// <summary>A new node showing the image of that name, or null if the pack has none.</summary>
        protected WebImageNode GetAssetV3(string name)
        {
            byte[] image;
            if (!_images.TryGetValue(name, out image) || image == null)
            {
                return null;
            }

            return new WebImageNode(_game) { Stream = new MemoryStream(image, false) };
        }

        /// <summary>Shows the asset as the holder's only child; a missing asset leaves the holder as it is.</summary>
        public void SetSingleChild(AbstractNode asset, ContainerNode holder)
        {
            if (asset != null)
            {
                holder.SetSingleChild(asset);
            }
        }

        protected string GetTextAsset(string name)
        {
            string text;
            return _texts.TryGetValue(name, out text) ? text : null;
        }

        protected Task<T> GetObjectAssetAsync<T>(string name)
        {
            return _assetsService.GetObjectAssetWithCache<T>(_assetKey, name);
        }

        private void Keep(Dictionary<string, Stream> images)
        {
            if (images == null)
            {
                return;
            }

            foreach (var image in images)
            {
                if (image.Value == null)
                {
                    continue;
                }

                using (var copy = new MemoryStream())
                {
                    image.Value.CopyTo(copy);
                    _images[image.Key] = copy.ToArray();
                }

                image.Value.Dispose();
            }
        }

        private void Keep(Dictionary<string, string> texts)
        {
            if (texts == null)
            {
                return;
            }

            foreach (var text in texts)
            {
                _texts[text.Key] = text.Value;
            }
        }
    }
}
