/*
 * Fetches asset packs from the assets API for this device's resolution, aspect ratio, platform and
 * app version, and turns their items into typed values. The cached readers go through
 * GetPackAsync, which shares one fetch task per key in _packs. Preloading fills the same map from
 * one batched request, so a later cached read of a preloaded key makes no request. The uncached
 * readers (GetAsset, and the batch without cache) call FetchAsync directly and keep nothing. The
 * typed reads end in ReadAsync, Text or Object, which turn an item's JSON data into a stream, a
 * string or an object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.DynamicAssets;
using Slots.Common.DeviceInfo;
using Slots.Common.Models;
using Slots.Common.Models.DynamicAssetsService.Dto;

namespace Slots.Common.API
{
    /// <summary>
    /// The dynamic assets, as the assets API gives them: a pack per asset key (the old numeric ids are keys too), each a
    /// list of named items (a text, an image's or video's or resource's url, or an object). The packs asked for with
    /// cache are kept by key; images are loaded from their urls by the web image loader, which keeps them by url.
    /// An item that the pack lacks is null (a dictionary leaves it out); the item readers that callers try key after
    /// key (sprite, font, sound) throw for it instead, so the next key is tried.
    /// </summary>
    public class DynamicAssetsService : IDynamicAssetsService
    {
        private readonly IDynamicAssetsApi _api;
        private readonly ILantavexDeviceInfo _deviceInfo;
        private readonly IWebImageLoader _imageLoader;
        private readonly Game _game;
        /// <summary>
        /// One task per key, whether it is still running or done, so concurrent readers of a key
        /// share one fetch. A key that the response lacked holds a finished task with a null pack,
        /// which stays kept like any other.
        /// </summary>
        private readonly ConcurrentDictionary<string, Task<DynamicAssetPack>> _packs = new ConcurrentDictionary<string, Task<DynamicAssetPack>>();

        public DynamicAssetsService(IDynamicAssetsApi api, ILantavexDeviceInfo deviceInfo, IWebImageLoader imageLoader, Game game)
        {
            _api = api;
            _deviceInfo = deviceInfo;
            _imageLoader = imageLoader;
            _game = game;
        }

        public Task<bool> TryPreloadAssetsAsync(long[] assetsIds, bool forceClearCache = true)
        {
            return TryPreloadAssetsAsync(Keys(assetsIds), forceClearCache);
        }

        /// <summary>
        /// With forceClearCache every given key is fetched again and its kept task replaced.
        /// Without it, only the keys not yet kept are fetched. Any failure of the request gives
        /// false and leaves the kept tasks as they were.
        /// </summary>
        public async Task<bool> TryPreloadAssetsAsync(string[] assetsIds, bool forceClearCache = true)
        {
            // ContainsKey also counts a key whose fetch is still running, so that key is not
            // requested twice.
            var keys = forceClearCache ? assetsIds : assetsIds.Where(key => !_packs.ContainsKey(key)).ToArray();
            if (keys.Length == 0)
            {
                // Nothing to fetch (an empty array, or every key already kept) counts as success
                // and sends no request.
                return true;
            }

            try
            {
                var packs = await FetchAsync(keys);
                foreach (var key in keys)
                {
                    // Wrapped in a finished task so the map holds the same kind of value that
                    // GetPackAsync stores; a key missing from the response gets a null pack.
                    _packs[key] = Task.FromResult(Pack(packs, key));
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches all keys in one uncached request and reads the item from the first key, in array
        /// order, whose pack has that name. If no pack has it, ReadAsync gets null and the default
        /// of T is returned.
        /// </summary>
        public async Task<T> GetAsset<T>(long[] assetsIds, string assetName, CancellationToken token)
        {
            var keys = Keys(assetsIds);
            var packs = await FetchAsync(keys);
            return await ReadAsync<T>(keys.Select(key => Item(Pack(packs, key), assetName)).FirstOrDefault(item => item != null), token);
        }

        public Task<T> GetAssetWithCache<T>(long[] assetsIds, string assetName, CancellationToken token)
        {
            return GetAssetWithCache<T>(Keys(assetsIds), assetName, token);
        }

        public async Task<T> GetAssetWithCache<T>(string[] assetsIds, string assetName, CancellationToken token)
        {
            // The preload result is ignored. A key whose preload failed is fetched again by
            // GetPackAsync below, and that fetch's exception reaches the caller.
            await TryPreloadAssetsAsync(assetsIds, false);
            // Keys are tried in order; e.g. for keys {"12", "7"} where only pack "7" has the name,
            // pack "12" is checked first and the item comes from "7".
            foreach (var key in assetsIds)
            {
                var item = await GetItemAsync(key, assetName);
                if (item != null)
                {
                    return await ReadAsync<T>(item, token);
                }
            }

            return default(T);
        }

        /// <summary>
        /// Asks the API directly each time; the result is not kept.
        /// </summary>
        public Task<DynamicAssetMetaPack[]> GetAssetsMetaList(string assetsId)
        {
            return _api.GetAssetsMeta(new[] { assetsId }, Resolution, AspectRatio, _deviceInfo.AssetPlatformType, _deviceInfo.ApplicationVersion);
        }

        /// <summary>
        /// Gives one loading task per key, in the order of the keys, and returns before those tasks
        /// finish. With cache, each task is a cached read of its own key. Without cache, all packs
        /// come from one request and only the item reads (e.g. image downloads) run as the tasks.
        /// </summary>
        public async Task<IEnumerable<DynamicAssetLoadingTask<T>>> GetAssetsBatchWithLazyLoad<T>(string[] assetsIds, string assetName, CancellationToken token, bool withCache) where T : class
        {
            if (withCache)
            {
                await TryPreloadAssetsAsync(assetsIds, false);
                return assetsIds.Select(key => new DynamicAssetLoadingTask<T>(key, GetAssetWithCache<T>(new[] { key }, assetName, token))).ToList();
            }

            var packs = await FetchAsync(assetsIds);
            return assetsIds.Select(key => new DynamicAssetLoadingTask<T>(key, ReadAsync<T>(Item(Pack(packs, key), assetName), token))).ToList();
        }

        public Task<Stream> GetImageAssetWithCache(long assetsId, string assetName, CancellationToken token = default)
        {
            return GetImageAssetWithCache(assetsId.ToString(), assetName, token);
        }

        /// <summary>
        /// A missing item gives ReadAsync null, so the result is a null stream rather than an
        /// exception.
        /// </summary>
        public async Task<Stream> GetImageAssetWithCache(string assetKey, string assetName, CancellationToken token = default)
        {
            return await ReadAsync<Stream>(await GetItemAsync(assetKey, assetName), token);
        }

        public Task<Dictionary<string, Stream>> GetImageAssetsWithCache(long assetsId, string[] assetNames, CancellationToken token = default)
        {
            return GetImageAssetsWithCache(assetsId.ToString(), assetNames, token);
        }

        /// <summary>
        /// Names that the pack lacks, or whose items are not images, are left out of the
        /// dictionary. The images are downloaded one after another.
        /// </summary>
        public async Task<Dictionary<string, Stream>> GetImageAssetsWithCache(string assetKey, string[] assetNames, CancellationToken token = default)
        {
            var images = new Dictionary<string, Stream>();
            foreach (var item in await GetItemsAsync(assetKey, assetNames, DynamicAssetItemType.Image))
            {
                images[item.Name] = await ReadAsync<Stream>(item, token);
            }

            return images;
        }

        /// <summary>
        /// The token is not used here; text needs no download.
        /// </summary>
        public async Task<string> GetTextAssetWithCache(string assetKey, string assetName, CancellationToken token = default)
        {
            return Text((await GetItemAsync(assetKey, assetName))?.Data);
        }

        public Task<string> GetTextAssetWithCache(long assetsId, string assetName, CancellationToken token = default)
        {
            return GetTextAssetWithCache(assetsId.ToString(), assetName, token);
        }

        public Task<Dictionary<string, string>> GetTextAssetsWithCache(long assetsId, string[] assetNames, CancellationToken token = default)
        {
            return GetTextAssetsWithCache(assetsId.ToString(), assetNames, token);
        }

        public Task<Dictionary<string, string>> GetTextAssetsWithCache(string assetKey, string[] assetNames, CancellationToken token = default)
        {
            return GetTextsAsync(assetKey, assetNames, DynamicAssetItemType.Text);
        }

        public Task<T> GetObjectAssetWithCache<T>(long assetsId, string assetName, CancellationToken token = default) where T : class
        {
            return GetObjectAssetWithCache<T>(assetsId.ToString(), assetName, token);
        }

        public async Task<T> GetObjectAssetWithCache<T>(string assetsId, string assetName, CancellationToken token = default)
        {
            return Object<T>((await GetItemAsync(assetsId, assetName))?.Data);
        }

        public Task<Dictionary<string, string>> GetVideoUrlAssetsWithCache(long assetsId, string[] assetNames, CancellationToken token = default)
        {
            return GetTextsAsync(assetsId.ToString(), assetNames, DynamicAssetItemType.VideoUrl);
        }

        public Task<Dictionary<string, string>> GetResourceUrlAssetsWithCache(string assetsId, string[] assetNames, CancellationToken token = default)
        {
            return GetTextsAsync(assetsId, assetNames, DynamicAssetItemType.Resource);
        }

        /// <summary>
        /// Copies only the item names; a missing pack gives null, and a pack with no items gives an
        /// empty list.
        /// </summary>
        public async Task<DynamicAssetPackDto> GetRawAssetDataWithCache(string assetKey)
        {
            var pack = await GetPackAsync(assetKey);
            return pack == null
                ? null
                : new DynamicAssetPackDto { Assets = (pack.Data ?? new DynamicAssetItem[0]).Select(item => new DynamicAssetPackItemDto { Name = item.Name }).ToList() };
        }

        /// <summary>
        /// The item's data is read as groups of named strings, e.g. {"buttons": {"play": "url"}}.
        /// With assetItemGroup "buttons" and assetItemName "play" this returns "url". A missing
        /// item, group or name gives null.
        /// </summary>
        public async Task<string> GetJsonItemAsync(string assetKey, string assetItem, string assetItemGroup, string assetItemName, CancellationToken token = default)
        {
            var group = await GetJsonItemGroupAsync(assetKey, assetItem, assetItemGroup, token);
            return group != null && group.TryGetValue(assetItemName, out var value) ? value : null;
        }

        public async Task<Dictionary<string, string>> GetJsonItemGroupAsync(string assetKey, string assetItem, string assetItemGroup, CancellationToken token = default)
        {
            var groups = await GetJsonItemGroupsAsync(assetKey, assetItem);
            return groups != null && groups.TryGetValue(assetItemGroup, out var group) ? group : null;
        }

        public async Task<WebImageNode> GetWebImageItemAsync(string assetKey, string assetItem, string assetItemGroup, string assetItemName, bool forcePreload = false, CancellationToken token = default)
        {
            var url = await GetJsonItemAsync(assetKey, assetItem, assetItemGroup, assetItemName, token);
            return url == null ? null : await GetWebImageItemWithUrlAsync(url, forcePreload, token);
        }

        /// <summary>
        /// The image is loaded before the node is made, and forcePreload is passed on to the
        /// loader.
        /// </summary>
        public async Task<WebImageNode> GetWebImageItemWithUrlAsync(string imageUrl, bool forcePreload = false, CancellationToken token = default)
        {
            return new WebImageNode(_game, _imageLoader, false) { Stream = await _imageLoader.Load(imageUrl, token, forcePreload) };
        }

        public async Task<Dictionary<string, Dictionary<string, string>>> GetJsonItemGroupsAsync(string assetKey, string assetItem)
        {
            return Object<Dictionary<string, Dictionary<string, string>>>((await GetItemAsync(assetKey, assetItem))?.Data);
        }

        public async Task<SpriteNode> GetSpriteByUrlAsync(string assetUrl, CancellationToken token)
        {
            var sheet = await _imageLoader.LoadAsSpriteFrameSheet(assetUrl, token);
            // The sprite takes the sheet's first frame name, or the sheet's own name when the
            // sheet has no frames.
            return new SpriteNode { SpriteName = sheet.Frames.FirstOrDefault() ?? sheet.Name };
        }

        public async Task<SpriteNode> GetAssetSpriteItemAsync(string assetKey, string dynamicAssetType, string itemGroup, string assetName, CancellationToken token)
        {
            var url = await GetJsonItemAsync(assetKey, dynamicAssetType, itemGroup, assetName, token)
                      ?? throw new KeyNotFoundException($"The dynamic asset {assetKey} has no {dynamicAssetType}/{itemGroup}/{assetName}");
            return await GetSpriteByUrlAsync(url, token);
        }

        public async Task<DynamicAssetFontItemDto> GetAssetFontItemAsync(string assetKey, string dynamicAssetType, CancellationToken token)
        {
            return Object<DynamicAssetFontItemDto>((await GetItemAsync(assetKey, dynamicAssetType))?.Data)
                   ?? throw new KeyNotFoundException($"The dynamic asset {assetKey} has no font {dynamicAssetType}");
        }

        public async Task<string> GetAssetItemSoundUrlAsync(string assetKey, string dynamicAssetType, CancellationToken token)
        {
            return Text((await GetItemAsync(assetKey, dynamicAssetType))?.Data)
                   ?? throw new KeyNotFoundException($"The dynamic asset {assetKey} has no sound {dynamicAssetType}");
        }

        /// <summary>
        /// The API gets the height of the resources size as the resolution.
        /// </summary>
        private int Resolution => _deviceInfo.ResourcesSize.Height;

        /// <summary>
        /// Width over height, e.g. 1920x1080 gives 1920 / 1080 = 1.777…; a zero height gives 0
        /// instead of a division by zero.
        /// </summary>
        private float AspectRatio => _deviceInfo.ResourcesSize.Height == 0 ? 0f : (float)_deviceInfo.ResourcesSize.Width / _deviceInfo.ResourcesSize.Height;

        private static string[] Keys(long[] assetsIds) => assetsIds.Select(id => id.ToString()).ToArray();

        // The packs of these keys, in one request, by key.
        private async Task<Dictionary<string, DynamicAssetPack>> FetchAsync(string[] keys)
        {
            // A null response is treated as no packs, so every key then maps to a null pack.
            var packs = await _api.GetAssets(keys, Resolution, AspectRatio, _deviceInfo.AssetPlatformType, _deviceInfo.ApplicationVersion)
                        ?? new DynamicAssetPack[0];
            var byKey = new Dictionary<string, DynamicAssetPack>();
            // Packs without an id cannot be matched to a key and are skipped. Of two packs with
            // the same id, the later one is kept.
            foreach (var pack in packs.Where(pack => pack?.Id != null))
            {
                byKey[pack.Id] = pack;
            }

            return byKey;
        }

        // The kept pack of the key, fetched the first time; a failed fetch is not kept.
        private async Task<DynamicAssetPack> GetPackAsync(string key)
        {
            // GetOrAdd may run the factory more than once when callers race, but only one task is
            // stored and returned to all of them.
            var task = _packs.GetOrAdd(key, async k => Pack(await FetchAsync(new[] { k }), k));
            // A failed task is removed only while it is still the one stored under the key (the
            // key and value pair must match), so a newer task from a preload is kept. The next
            // read then fetches again, and the exception still reaches this caller.
            try
            {
                return await task;
            }
            catch (Exception)
            {
                ((ICollection<KeyValuePair<string, Task<DynamicAssetPack>>>)_packs).Remove(new KeyValuePair<string, Task<DynamicAssetPack>>(key, task));
                throw;
            }
        }

        private static DynamicAssetPack Pack(Dictionary<string, DynamicAssetPack> packs, string key)
        {
            return packs.TryGetValue(key, out var pack) ? pack : null;
        }

        private async Task<DynamicAssetItem> GetItemAsync(string key, string name)
        {
            return Item(await GetPackAsync(key), name);
        }

        private async Task<IEnumerable<DynamicAssetItem>> GetItemsAsync(string key, string[] names, DynamicAssetItemType type)
        {
            var pack = await GetPackAsync(key);
            // The result follows the order of names. Type is compared as the item's numeric type
            // code.
            return names.Select(name => Item(pack, name)).Where(item => item != null && item.Type == (int)type).ToList();
        }

        private async Task<Dictionary<string, string>> GetTextsAsync(string key, string[] names, DynamicAssetItemType type)
        {
            // A name given twice yields the same item twice, and ToDictionary throws on the
            // repeated key.
            return (await GetItemsAsync(key, names, type)).ToDictionary(item => item.Name, item => Text(item.Data));
        }

        private static DynamicAssetItem Item(DynamicAssetPack pack, string name)
        {
            // A null pack or a pack without items gives null; of two items with the same name, the
            // first wins.
            return pack?.Data?.FirstOrDefault(item => item.Name == name);
        }

        // An item as the type asked: a stream is the image at the item's url, a string its text, else its object.
        private async Task<T> ReadAsync<T>(DynamicAssetItem item, CancellationToken token)
        {
            if (item == null)
            {
                return default(T);
            }

            if (typeof(T) == typeof(Stream))
            {
                // For a stream, the item's data is the image url as text; the stream is what the
                // image loader returns for it.
                return (T)(object)await _imageLoader.Load(Text(item.Data), token);
            }

            return Object<T>(item.Data);
        }

        private static string Text(object data)
        {
            // A JSON scalar is cast to its text, a plain string is used as is, other JSON becomes
            // compact text (e.g. {"a":1}), and anything else uses ToString; null gives null.
            return data is JValue value ? (string)value : data as string ?? (data as JToken)?.ToString(Formatting.None) ?? data?.ToString();
        }

        // An item's data as an object: JSON as it came, or the JSON that a text item holds.
        private static T Object<T>(object data)
        {
            if (data == null)
            {
                return default(T);
            }

            // Data that already has the asked type is returned without conversion.
            if (data is T same)
            {
                return same;
            }

            var token = data as JToken ?? JToken.FromObject(data);
            // A JSON string asked for as another type is parsed as JSON text. For example, a text
            // item holding {"size":24} becomes a font item DTO this way, while the same string
            // asked for as string is returned unchanged.
            return token.Type == JTokenType.String && typeof(T) != typeof(string)
                ? JsonConvert.DeserializeObject<T>((string)token)
                : token.ToObject<T>();
        }
    }
}
