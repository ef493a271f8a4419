/*
 * Fetches game icon images from the dynamic assets service and wraps each stream in a
 * WebImageNode. Machine icons are found by game subtype in an asset id map filled by
 * AddMachineIconAssetId, then downloaded one at a time under a shared single-slot semaphore.
 * Custom stamp icons take the same semaphore and go into a control made by the UI factory.
 * Featured icons only queue a callback in an IconRequestBatch, which hands each downloaded stream
 * to the callbacks for its id when LoadBatchAsync runs. CancelLoading cancels and replaces the
 * controller-wide token source that direct loads link to, and empties every batch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Monosyne.Utils;
using Slots.Common.API;
using Slots.Common.Analytics.SessionTracking;
using Slots.Common.Models;
using Slots.Common.Screen;
using ZALVETIA.Common.UI.UserInterface.GameIconFactory.SceneItems;
using Core;

namespace ZALVETIA.Common.UserInterface.GameIconFactory
{
#pragma warning disable CS0618
    [Obsolete("New approach is to use machine icons from atrifactory assets via IIconImageProvider")]
    public class GameIconRemoteController : IDisposable
    {
        private readonly Game _game;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IUiControlFactory _uiControlFactory;
        /// <summary>
        /// With a count of one, only one of GetCustomIconAsync or LoadIconAsync works at a time
        /// across the whole controller.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Each batch asks the service for its own asset name: regular, featured or custom stamp.
        /// </summary>
        private readonly IconRequestBatch _iconRequestBatch;
        private readonly IconRequestBatch _featuredIconRequestBatch;
        private readonly IconRequestBatch _customStampIconsRequestBatch;
        /// <summary>
        /// Maps game subtype id to icon asset id; the first id registered for a subtype is kept.
        /// </summary>
        private readonly Dictionary<int, long> _machineIconsAssetsIds;

        /// <summary>
        /// Not readonly because CancelLoading swaps it; loads already linked to the old source see
        /// its cancellation.
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();

        public GameIconRemoteController(Game game, IDynamicAssetsService dynamicAssetsService, IUiControlFactory uiControlFactory)
        {
            _game = game;
            _dynamicAssetsService = dynamicAssetsService;
            _uiControlFactory = uiControlFactory;
            _iconRequestBatch = new IconRequestBatch(dynamicAssetsService, DynamicAssetsIconsNames.RegularIconAssetName);
            _featuredIconRequestBatch = new IconRequestBatch(dynamicAssetsService, DynamicAssetsIconsNames.FeaturedIconAssetName);
            _customStampIconsRequestBatch = new IconRequestBatch(dynamicAssetsService, DynamicAssetsIconsNames.CustomStampIconAssetName);
            _machineIconsAssetsIds = new Dictionary<int, long>();
        }

        /// <summary>
        /// Later ids for an existing subtype are ignored: adding (7, 100) and then (7, 200) leaves
        /// 100.
        /// </summary>
        public void AddMachineIconAssetId(int gameSubTypeId, long assetId)
        {
            if (_machineIconsAssetsIds.ContainsKey(gameSubTypeId))
                return;

            _machineIconsAssetsIds.Add(gameSubTypeId, assetId);
        }

        public Task<AbstractNode> GetMachineIcon(int gameSubTypeId, CancellationToken cancellationToken)
        {
            return GetMachineIconInternal(gameSubTypeId, false, cancellationToken);
        }

        public Task<AbstractNode> GetMachineBigIcon(int gameSubTypeId, CancellationToken cancellationToken)
        {
            return GetMachineIconInternal(gameSubTypeId, true, cancellationToken);
        }

        /// <summary>
        /// Returns a finished task holding null when no asset id was registered, so callers must
        /// handle a null node.
        /// </summary>
        private Task<AbstractNode> GetMachineIconInternal(int gameSubTypeId, bool featureButton, CancellationToken cancellationToken)
        {
            if (!_machineIconsAssetsIds.ContainsKey(gameSubTypeId))
                return Task.FromResult<AbstractNode>(null);

            var assetId = _machineIconsAssetsIds.GetWithDefault(gameSubTypeId, 0);
            return LoadIconAsync(assetId, featureButton, cancellationToken);
        }

        /// <summary>
        /// Cancellation comes from the caller's token or from the controller's token source as it
        /// is when the call starts.
        /// </summary>
        public async Task<SlotCustomStampIconUiControl> GetCustomIconAsync(long assetId, CancellationToken token = default)
        {
            const string type = DynamicAssetsIconsNames.CustomStampIconAssetName;
            SlotCustomStampIconUiControl defaultStampControl;
            using var linkedToken = CancellationTokenSource.CreateLinkedTokenSource(_tokenSource.Token, token);
            using (await _semaphoreSlim.LockAsync(linkedToken.Token))
            {
                defaultStampControl = await _uiControlFactory.CreateAndInitializeAsync<SlotCustomStampIconUiControl>(linkedToken.Token);
                var downloadedIconHolder = defaultStampControl.DownloadedIconHolder;

                // If cancellation comes after the control is made, the control is returned with no
                // image and in its default state.
                if (!linkedToken.IsCancellationRequested)
                {
                    var iconStream = await _dynamicAssetsService.GetImageAssetWithCache(assetId, type, linkedToken.Token);

                    downloadedIconHolder.AddChild(new WebImageNode(_game)
                    {
                        Stream = iconStream
                    });
                    // Switches the stamp to its icon state only after the downloaded image is in
                    // the holder.
                    defaultStampControl.IconStates_Icon();
                }
            }

            return defaultStampControl;
        }

        /// <summary>
        /// Asset id 0 means no icon. Nothing is downloaded here; the callback runs only when the
        /// featured batch's LoadBatchAsync delivers the stream.
        /// </summary>
        public void LoadFeaturedMachineIcon(ContainerNode holder, long assetId)
        {
            if (assetId == 0)
                return;

            // The key is the id as a decimal string (42 becomes "42"), matching the AssetId that
            // batch results are looked up by.
            _featuredIconRequestBatch.AddRequestToBatch(assetId.ToString(), stream =>
            {
                // The callback owns the stream: it disposes it if the holder is gone, otherwise
                // hands it to the new image node.
                if (holder.IsDisposed)
                {
                    stream?.Dispose();
                    return;
                }

                holder.SetSingleChild(new WebImageNode(_game)
                {
                    Stream = stream
                });
            });
        }

        /// <summary>
        /// Returns null instead of throwing when the load is cancelled, including while it waits
        /// for the semaphore.
        /// </summary>
        private async Task<AbstractNode> LoadIconAsync(long assetId, bool isFeaturedIcon, CancellationToken token)
        {
            WebImageNode newIcon = null;
            try
            {
                using var linkedToken = CancellationTokenSource.CreateLinkedTokenSource(token, _tokenSource.Token);
                using (await _semaphoreSlim.LockAsync(linkedToken.Token))
                {
                    // Checks only the caller's token here; a controller-level cancel reaches the
                    // download through the linked token.
                    if (!token.IsCancellationRequested)
                    {
                        var type = isFeaturedIcon
                        ? DynamicAssetsIconsNames.FeaturedIconAssetName
                        : DynamicAssetsIconsNames.RegularIconAssetName;

                        var iconStream = await _dynamicAssetsService.GetImageAssetWithCache(assetId, type, linkedToken.Token);
                        newIcon = new WebImageNode(_game)
                        {
                            Stream = iconStream
                        };
                    }
                }
            }
            catch (OperationCanceledException)
            {
                //can be normal on cancellation
            }

            return newIcon;
        }

        /// <summary>
        /// Disposes the semaphore only after taking it, so a load that holds the lock releases it
        /// first; Dispose itself returns at once.
        /// </summary>
        public void Dispose()
        {
            _semaphoreSlim.WaitAsync().ContinueWith(x => _semaphoreSlim.Dispose());
        }

        /// <summary>
        /// Cancels before replacing the source so running loads stop and later loads get a fresh
        /// token; queued batch requests are dropped as well.
        /// </summary>
        public void CancelLoading()
        {
            _tokenSource.Cancel();
            _tokenSource = new CancellationTokenSource();
            _iconRequestBatch.CancelLoading();
            _featuredIconRequestBatch.CancelLoading();
            _customStampIconsRequestBatch.CancelLoading();
        }
    }

    internal class DynamicAssetsIconsNames
    {
        public const string RegularIconAssetName = "regularIcon";
        public const string FeaturedIconAssetName = "featuredIcon";
        public const string CustomStampIconAssetName = "slotCustomStampIcon";
    }

    /// <summary>
    /// Gathers callbacks per asset id and serves all of them from one batched request to the
    /// dynamic assets service.
    /// </summary>
    internal class IconRequestBatch
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly string _assetName;
        /// <summary>
        /// Replaced by Init after each load and each cancel rather than cleared in place.
        /// </summary>
        private Dictionary<string, List<Action<Stream>>> _loadActionsAggregated;
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1);
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();

        public IconRequestBatch(IDynamicAssetsService dynamicAssetsService, string assetName)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _assetName = assetName;
            Init();
        }

        /// <summary>
        /// A repeated id adds to the same list, so adding "42" twice gives one key with two
        /// callbacks and one download.
        /// </summary>
        public void AddRequestToBatch(string assetsId, Action<Stream> onLoadBatchAction)
        {
            if (!_loadActionsAggregated.ContainsKey(assetsId))
            {
                var list = new List<Action<Stream>>();
                list.Add(onLoadBatchAction);
                _loadActionsAggregated.Add(assetsId, list);
            }
            else
                _loadActionsAggregated[assetsId].Add(onLoadBatchAction);
        }

        /// <summary>
        /// The semaphore keeps batch runs one at a time. Requests are copied and the map reset
        /// first, so requests added during a download go into the next batch.
        /// </summary>
        public async Task LoadBatchAsync()
        {
            Dictionary<string, List<Action<Stream>>> loadActions;
            using (await _semaphoreSlim.LockAsync())
            {
                loadActions = new Dictionary<string, List<Action<Stream>>>(_loadActionsAggregated);
                Init();

                var loadingTasks = (await _dynamicAssetsService.GetAssetsBatchWithLazyLoad<Stream>(loadActions.Keys.ToArray(),
                        _assetName, _tokenSource.Token, true)).Select(async assetLoadingTask =>
                {
                    // Every callback for an id gets the same stream instance.
                    var imageStream = await assetLoadingTask.LoadingTask;
                    // A null stream, or one that arrives while the current token source reports
                    // cancellation, is disposed and not passed on.
                    if (imageStream != null && !_tokenSource.IsCancellationRequested)
                    {
                        var actions = loadActions.GetWithDefault(assetLoadingTask.AssetId, null);

                        // No callback is waiting for this id, so the stream is disposed here.
                        if (actions == null)
                            imageStream.Dispose();
                        actions?.ForEach(action => { action?.Invoke(imageStream); });
                    }
                    else
                        imageStream?.Dispose();
                });

                // The lock is held until every per-asset task has finished.
                await Task.WhenAll(loadingTasks);
            }
        }

        public void CancelLoading()
        {
            _tokenSource.Cancel();
            _tokenSource = new CancellationTokenSource();
            // Drops requests that were queued but not yet loaded.
            Init();
        }

        private void Init()
        {
            _loadActionsAggregated = new Dictionary<string, List<Action<Stream>>>();
        }
    }
#pragma warning restore CS0618
}
