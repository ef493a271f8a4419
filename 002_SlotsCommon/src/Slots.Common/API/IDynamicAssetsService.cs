/*
 * Contract for fetching dynamic assets by long id or string key, mostly with caching. Results come
 * back in many forms: raw packs and metadata, streams, text, typed objects, URLs, JSON items and
 * scene nodes. Each long-id overload marked Obsolete has a string-key counterpart to move to.
 * Single-name calls return one value, while calls that take an array of names return a Dictionary.
 * JSON and image item lookups narrow through a key, an item, a group and a name. Most calls take a
 * CancellationToken, and where it is optional it defaults to none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.DynamicAssets;
using Slots.Common.Cache;
using Slots.Common.Models;
using Slots.Common.Models.DynamicAssetsService.Dto;

namespace Slots.Common.API
{
    /// <summary>
    /// Dynamic assets service for new and old dynamic assets
    /// </summary>
    public interface IDynamicAssetsService
    {
        /// <summary>
        /// forceClearCache is true unless the caller passes false, in this overload and in the
        /// string overload.
        /// </summary>
        [Obsolete("Use string overload to have ability of string keys usage")]
        Task<bool> TryPreloadAssetsAsync(
            long[] assetsIds,
            bool forceClearCache = true);
        
        /// <summary>
        /// Tries to preload list of new dynamic assets
        /// </summary>
        Task<bool> TryPreloadAssetsAsync(
            string[] assetsIds,
            bool forceClearCache = true);

        /// <summary>
        /// Gets new versions of dynamic assets by packs of ids
        /// </summary>
        Task<T> GetAsset<T>(long[] assetsIds, string assetName, CancellationToken token);
        
        /// <summary>
        /// The string[] overload below takes the same asset name and token.
        /// </summary>
        [Obsolete("Use string overload to have ability of string keys usage")]
        Task<T> GetAssetWithCache<T>(long[] assetsIds, string assetName, CancellationToken token);
        
        /// <summary>
        /// Gets new versions of dynamic assets by packs of ids
        /// </summary>
        Task<T> GetAssetWithCache<T>(string[] assetsIds, string assetName, CancellationToken token);
        
        /// <summary>
        /// Takes a single key string rather than an array, has no token, and returns an array of
        /// meta packs.
        /// </summary>
        Task<DynamicAssetMetaPack[]> GetAssetsMetaList(string assetsId);

        /// <summary>
        /// Results are wrapped in DynamicAssetLoadingTask&lt;T&gt; items. withCache has no default,
        /// so every caller chooses between cached and uncached loading. T must be a reference type.
        /// </summary>
        Task<IEnumerable<DynamicAssetLoadingTask<T>>> GetAssetsBatchWithLazyLoad<T>(
            string[] assetsIds,
            string assetName,
            CancellationToken token, bool withCache) where T : class;

        /// <summary>
        /// Image getters return a Stream for one name; apart from the id or key, the long-id and
        /// string-key overloads share their parameters.
        /// </summary>
        Task<Stream> GetImageAssetWithCache(
            long assetsId,
            string assetName,
            CancellationToken token = default);
        
        Task<Stream> GetImageAssetWithCache(
            string assetKey,
            string assetName,
            CancellationToken token = default);

        /// <summary>
        /// The multi-name image form returns a Dictionary of Streams for the given array of names.
        /// </summary>
        Task<Dictionary<string, Stream>> GetImageAssetsWithCache(
            long assetsId,
            string[] assetNames,
            CancellationToken token = default);
        
        Task<Dictionary<string, Stream>> GetImageAssetsWithCache(
            string assetKey,
            string[] assetNames,
            CancellationToken token = default);

        /// <summary>
        /// The text overloads mirror the image ones and return strings in place of Streams.
        /// </summary>
        Task<string> GetTextAssetWithCache(
            string assetKey,
            string assetName,
            CancellationToken token = default);
        
        Task<string> GetTextAssetWithCache(
            long assetsId,
            string assetName,
            CancellationToken token = default);
        
        Task<Dictionary<string, string>> GetTextAssetsWithCache(
            long assetsId,
            string[] assetNames,
            CancellationToken token = default);
        
        Task<Dictionary<string, string>> GetTextAssetsWithCache(
            string assetKey,
            string[] assetNames,
            CancellationToken token = default);

        /// <summary>
        /// Only this long-id overload constrains T to a class; the string overload below leaves T
        /// unconstrained.
        /// </summary>
        Task<T> GetObjectAssetWithCache<T>(
            long assetsId,
            string assetName,
            CancellationToken token = default) where T : class;
        
        Task<T> GetObjectAssetWithCache<T>(
            string assetsId,
            string assetName,
            CancellationToken token = default);

        /// <summary>
        /// Video URLs are available only through a long id; the resource URL call below takes a
        /// string key instead.
        /// </summary>
        Task<Dictionary<string, string>> GetVideoUrlAssetsWithCache(
            long assetsId,
            string[] assetNames,
            CancellationToken token = default);
        
        /// <summary>
        /// Gets a collection of dynamic assets which sounds was loaded
        /// </summary>
        Task<Dictionary<string, string>> GetResourceUrlAssetsWithCache(
            string assetsId,
            string[] assetNames,
            CancellationToken token = default);

        Task<DynamicAssetPackDto> GetRawAssetDataWithCache(string assetKey);

        // Following methods works with string keys, ids are obsolete
        Task<string> GetJsonItemAsync(string assetKey,
            string assetItem,
            string assetItemGroup,
            string assetItemName,
            CancellationToken token = default);
        
        /// <summary>
        /// Group form: there is no item name, and it returns a Dictionary of strings instead of one
        /// string.
        /// </summary>
        Task<Dictionary<string, string>> GetJsonItemGroupAsync(
            string assetKey,
            string assetItem,
            string assetItemGroup,
            CancellationToken token = default);

        /// <summary>
        /// forcePreload defaults to false in both web image calls.
        /// </summary>
        Task<WebImageNode> GetWebImageItemAsync(
            string assetKey,
            string assetItem,
            string assetItemGroup,
            string assetItemName,
            bool forcePreload = false,
            CancellationToken token = default);

        /// <summary>
        /// Takes a direct image URL in place of the key, item, group and name path.
        /// </summary>
        Task<WebImageNode> GetWebImageItemWithUrlAsync(
            string imageUrl,
            bool forcePreload = false,
            CancellationToken token = default);

        /// <summary>
        /// Stops at the item level and returns nested Dictionaries with string keys, outer and
        /// inner; it takes no token.
        /// </summary>
        Task<Dictionary<string, Dictionary<string, string>>> GetJsonItemGroupsAsync(
            string assetKey,
            string assetItem);

        Task<SpriteNode> GetSpriteByUrlAsync(string assetUrl, CancellationToken token);

        /// <summary>
        /// Here the key path uses a dynamic asset type string in the place where the JSON calls
        /// take an item.
        /// </summary>
        Task<SpriteNode> GetAssetSpriteItemAsync(
            string assetKey,
            string dynamicAssetType,
            string itemGroup,
            string assetName,
            CancellationToken token);

        /// <summary>
        /// The font and sound lookups stop at the key and type, with no group or name.
        /// </summary>
        Task<DynamicAssetFontItemDto> GetAssetFontItemAsync(
            string assetKey,
            string dynamicAssetType,
            CancellationToken token);

        Task<string> GetAssetItemSoundUrlAsync(
            string assetKey,
            string dynamicAssetType,
            CancellationToken token);
    }
}
