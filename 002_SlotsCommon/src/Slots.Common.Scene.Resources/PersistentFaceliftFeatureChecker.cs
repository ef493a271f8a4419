/*
 * Wraps another facelift checker and stores its status for each assets group in user settings,
 * under "Facelift_" followed by the group name. Answers come from a status cached for the session
 * and read lazily from storage. Once that cache holds something other than Unknown, assets that
 * finish in the background change what is stored but not what FaceliftEnabled reports. Nothing is
 * stored until the remote assets repository reports it is initialized. After that, package-group,
 * feature-toggle and user-change notifications refresh the stored value and write analytics
 * events. The constructor subscribes to the aggregator and to feature changes, and Dispose removes
 * both.
 */
using Monosyne.Content;
using Monosyne.Events;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Events;
using Slots.Common.FeatureChecker;

namespace Slots.Common.Scene.Resources
{
    using System;
    using System.Linq;
    using Analytics.EventStreaming.Events;
    using DeviceInfo;

    using Monosyne;

    using RemoteResource.Assets.Logic;

    using Settings;

    using Events.RemoteAssets;

    public class PersistentFaceliftFeatureChecker : IFaceliftFeatureChecker, IListener<PackageGroupReady>, IListener<RemoteAssetsRepositoryInitializedEvent>, IListener<UserChangedEvent>, IDisposable
    {
        public const string SettingsPattern = "Facelift_{0}";

        private readonly IFaceliftFeatureChecker _faceliftFeatureChecker;
        private readonly IKeyValueStorage _userSettings;
        private readonly IFeaturesChecker _featuresChecker;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRemoteAssetsFeatureChecker _remoteAssetsFeatureChecker;
        private readonly IEventStream _eventStream;

        /// <summary>
        /// Status of features remembered by client mostly to exclude real-time changes from config 
        /// that can happen when assets are downloaded in background
        /// </summary>
        private FaceliftStatus _statusOnSessionStart;
        private bool _storageInitialized;

        public PersistentFaceliftFeatureChecker(IFaceliftFeatureChecker faceliftFeatureChecker, IKeyValueStorage userSettings, IFeaturesChecker featuresChecker,
            IEventAggregator eventAggregator, IRemoteAssetsFeatureChecker remoteAssetsFeatureChecker, IEventStream eventStream)
        {
            _faceliftFeatureChecker = faceliftFeatureChecker;
            _userSettings = userSettings;
            _featuresChecker = featuresChecker;
            _eventAggregator = eventAggregator;
            _remoteAssetsFeatureChecker = remoteAssetsFeatureChecker;
            _eventStream = eventStream;
            _eventAggregator.AddListener(this);

            _featuresChecker.OnFeatureStatusChanged += OnFeatureStatusChanged;
        }

        public bool FaceliftEnabled()
        {
            var status = GetFaceliftStatus();
            return status == FaceliftStatus.Ready;
        }

        public FaceliftStatus GetFaceliftStatus()
        {
            var key = string.Format(SettingsPattern, _faceliftFeatureChecker.AssetsGroup);
            // While the cache is Unknown, every call reads storage again, so a value stored later
            // is picked up; after that, storage is not read here.
            if (_statusOnSessionStart == FaceliftStatus.Unknown)
            {
                _statusOnSessionStart = _userSettings.Get(key, FaceliftStatus.Unknown);
            }
            return _statusOnSessionStart;
        }

        public string AssetsGroup { get { return _faceliftFeatureChecker.AssetsGroup; } }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
            _featuresChecker.OnFeatureStatusChanged -= OnFeatureStatusChanged;
        }

        public void Handle(PackageGroupReady message)
        {
            // Reacts only to packages whose assets type is among the enabled assets of this
            // checker's group.
            if (_remoteAssetsFeatureChecker.GetEnabledAssetsFromGroup(_faceliftFeatureChecker.AssetsGroup).Any(x => x == message.AssetsType))
            {
                var statusUpdated = UpdateStatus();
                // The new status goes to storage but not into the session cache; FeatureDisabled
                // also counts as finished, and the event is written only when the session did not
                // start Ready.
                if ((statusUpdated == FaceliftStatus.Ready) || (statusUpdated == FaceliftStatus.FeatureDisabled))
                {
                    if (_statusOnSessionStart != FaceliftStatus.Ready)
                    {
                        _eventStream.Write(EsEvents.AllReskinsLoaded(_faceliftFeatureChecker.AssetsGroup));
                    }
                }
            }
        }

        private void OnFeatureStatusChanged(FeatureType feature, FeatureStatus status1, FeatureStatus status2)
        {
            // Only a real change of UiReskinUse refreshes storage; the session cache stays as it
            // is.
            if (feature == FeatureType.UiReskinUse && status1 != status2)
            {
                UpdateStatus();
            }
        }

        public void Handle(RemoteAssetsRepositoryInitializedEvent message)
        {
            // Set first, because UpdateStatus does nothing until the repository is initialized.
            _storageInitialized = true;
            var updatedStatus = UpdateStatus();
            // A session that started Ready but is no longer Ready is downgraded at once. The
            // reason is "User dropped cache" when both reskin features are still on, and "Feature
            // disabled" otherwise. The field is read directly here, not through the lazy read in
            // GetFaceliftStatus.
            if (updatedStatus != FaceliftStatus.Ready && _statusOnSessionStart == FaceliftStatus.Ready)
            {
                _statusOnSessionStart = updatedStatus;
                var reason = _featuresChecker.IsEnabled(FeatureType.UiReskinDownload) && _featuresChecker.IsEnabled(FeatureType.UiReskinUse) ? "User dropped cache" : "Feature disabled";
                _eventStream.Write(EsEvents.ReskinReset(reason));
            }
            if (_featuresChecker.IsEnabled(FeatureType.UiReskinDownload))
            {
                // The booleans are sent as "True" or "False" text, and the last one reflects any
                // downgrade made just above.
                var assetsStateDetermined = (updatedStatus != FaceliftStatus.AssetsNotReady);
                _eventStream.Write(EsEvents.ReskinStatus(_faceliftFeatureChecker.AssetsGroup, _featuresChecker.IsEnabled(FeatureType.UiReskinUse).ToString(), assetsStateDetermined.ToString(), (_statusOnSessionStart == FaceliftStatus.Ready).ToString()));
            }
        }

        private FaceliftStatus UpdateStatus()
        {
            // Before the initialization event it returns Unknown and leaves storage with its
            // previous value.
            if (!_storageInitialized)
                return FaceliftStatus.Unknown;
            var key = string.Format(SettingsPattern, _faceliftFeatureChecker.AssetsGroup);
            var status = _faceliftFeatureChecker.GetFaceliftStatus();
            _userSettings.Put(key, status);
            return status;
        }

        public void Handle(UserChangedEvent message)
        {
            if (!_storageInitialized)
            {
                // will be updated by AssetsRepository initialization event - it will occur before user change
                return;
            }

            UpdateStatus();

            var wasReady = _statusOnSessionStart == FaceliftStatus.Ready;
            // AssetsNotReady is not Unknown, so storage is never read again. Since nothing else
            // changes a non-Ready cache, FaceliftEnabled returns false from here on.
            _statusOnSessionStart = FaceliftStatus.AssetsNotReady;

            if (_featuresChecker.IsEnabled(FeatureType.UiReskinDownload) && wasReady)
            {
                _eventStream.Write(EsEvents.ReskinReset("User changed"));
            }
        }

        public bool IsLobbyV2Enabled()
        {
            return false;
        }
    }
}
