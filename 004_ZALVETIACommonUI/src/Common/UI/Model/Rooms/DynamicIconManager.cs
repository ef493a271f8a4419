/*
 * Loads icon images for slot tiles in the background. Callers add icons to a capacity-bounded
 * list, and a single loop hands entries to loaders. A semaphore of three caps how many loads run
 * at once. The loop takes the newest waiting entry first, so icons queued last start loading
 * before older ones. Each finished load releases its semaphore slot, which lets the loop start the
 * next waiting entry.
 */
using ZALVETIA.Common.UI.Model.Rooms.Data;
using ZALVETIA.Common.UI.UserInterface.Lobby;
using ZALVETIA.Common.UserInterface.Lobby.Items;
using Monosyne.Scene.V3;
using Slots.Common.FeatureChecker;
using System.Linq;
using System.Threading;

namespace ZALVETIA.Common.UI.Model.Rooms
{
    public class DynamicIconManager
    {
        /// <summary>
        /// Passed as the capacity of the download list; how the list treats a thirteenth entry is
        /// up to FixedDownloadingList.
        /// </summary>
        private const int MaxDownloadQueueCapacity = 12;
        /// <summary>
        /// True while a Queue loop is running, so further QueueIcon calls only add to the list and
        /// do not start a second loop.
        /// </summary>
        private bool _loopOn;
        /// <summary>
        /// The initial and maximum count are both 3, so at most three LoadImage calls hold a slot
        /// at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(3, 3);
        private readonly FixedDownloadingList<DownloadData> _queue = new FixedDownloadingList<DownloadData>(MaxDownloadQueueCapacity);
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IIconImageProvider _iconImageProvider;

        public DynamicIconManager(IFeaturesChecker featuresChecker, IIconImageProvider iconImageProvider)
        {
            _featuresChecker = featuresChecker;
            _iconImageProvider = iconImageProvider;
        }

        /// <summary>
        /// Keyed by the icon's SlotId; adding always triggers Queue, which returns at once if the
        /// loop is already running.
        /// </summary>
        public void QueueIcon(IDynamicIcon icon)
        {
            _queue.Add(new DownloadData(icon.SlotId, icon));
            Queue();
        }

        private async void Queue()
        {
            if (_loopOn)
            {
                return;
            }

            _loopOn = true;
            // The condition is checked again after every await, so icons added while the loop
            // waits are picked up in the same run.
            while (_queue.Any(x => x.InProgress == false))
            {
                // Blocks until a loader releases a slot. With three loads in flight, the fourth
                // entry waits here.
                await _semaphore.WaitAsync();
                // LastOrDefault picks the most recently added idle entry. It can be null if
                // another pass took every idle entry during the wait, in which case the slot is
                // not released and the loop simply checks again.
                DownloadData data = _queue.LastOrDefault(x => x.InProgress == false);
                if (data != null)
                {
                    data.InProgress = true;
                    // Not awaited: LoadImage runs on its own, and its completion is signalled only
                    // by releasing the semaphore.
                    LoadImage(data);
                }
            }

            _loopOn = false;
        }

        private async void LoadImage(DownloadData data)
        {
            AbstractNode dynamicSceneLayout = null;
            try
            {
                dynamicSceneLayout = await _iconImageProvider.GetIconImageAsync(data.SlotId, data.Icon.IsFeatured, data.TokenSource.Token);

                // A cancelled token means the result is no longer wanted: the layout is disposed,
                // the slot is freed, and the method returns without applying the icon or removing
                // the entry here.
                if (data.TokenSource.IsCancellationRequested)
                {
                    dynamicSceneLayout?.Dispose();
                    _semaphore.Release();
                    return;
                }

                if (dynamicSceneLayout != null)
                {
                    // The check result is passed to SetIcon as its second argument along with the
                    // loaded layout.
                    bool isFreeSpinsSupport = _featuresChecker.IsEnabled((FeatureType)1658);
                    data.Icon.SetIcon(dynamicSceneLayout, isFreeSpinsSupport);
                }
            }
            catch
            {
                dynamicSceneLayout?.Dispose();
            }

            _queue.Remove(data);
            _semaphore.Release();
        }
    }
}
