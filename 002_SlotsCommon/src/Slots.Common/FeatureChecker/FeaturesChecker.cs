/*
 * Keeps each feature's on/off status from the segmentation API's answers. InitializeAsync asks
 * about every FeatureType except None. Each call to GetFeatureStatusesAsync sends the segment ids
 * from the previous answer, marks every asked feature as enabled only if its id came back, and
 * then raises events for the changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Slots.Common.API.Abstract;

namespace Slots.Common.FeatureChecker
{
    /// <summary>
    /// Which of the game's features are on for the user: the segmentation server answers, of the features asked,
    /// the ids of those that are active (and the user's segments, sent with the next question). Until it has
    /// answered, every feature is off.
    /// </summary>
    public class FeaturesChecker : IFeaturesChecker
    {
        private readonly IFeaturesCheckerApi _featuresCheckerApi;
        private readonly Dictionary<FeatureType, FeatureStatus> _statuses = new Dictionary<FeatureType, FeatureStatus>();
        /// <summary>
        /// Starts empty; replaced by each answer's SegmentIds, and kept as it is when an answer is
        /// null or has none.
        /// </summary>
        private int[] _segmentIds = new int[0];

        public FeaturesChecker(IFeaturesCheckerApi featuresCheckerApi)
        {
            _featuresCheckerApi = featuresCheckerApi;
        }

        public event Action<FeatureType, FeatureStatus, FeatureStatus> OnFeatureStatusChanged;
        public event Action OnFeaturesStatusUpdated;

        public bool IsInitialized { get; private set; }

        public async Task InitializeAsync()
        {
            // IsInitialized becomes true only after the request completes, and stays false if it
            // throws.
            await GetFeatureStatusesAsync(Enum.GetValues(typeof(FeatureType)).Cast<FeatureType>().Where(f => f != FeatureType.None).ToArray());
            IsInitialized = true;
        }

        public bool IsEnabled(FeatureType feature)
        {
            lock (_statuses)
            {
                // A feature that was never asked about, or was answered as off, reads as disabled.
                return _statuses.TryGetValue(feature, out var status) && status == FeatureStatus.Enable;
            }
        }

        /// <summary>
        /// With no arguments, IsEnabledAny returns false and IsEnabledAll returns true.
        /// </summary>
        public bool IsEnabledAny(params FeatureType[] featureTypes) => featureTypes.Any(IsEnabled);

        public bool IsEnabledAll(params FeatureType[] featureTypes) => featureTypes.All(IsEnabled);

        public async Task GetFeatureStatusesAsync(params FeatureType[] features)
        {
            // Features are sent as their enum's integer value in text, for example 7 becomes "7",
            // and the answer is matched the same way below.
            var response = await _featuresCheckerApi.GetFeatureStatusesAsync(_segmentIds, features.Select(f => ((int)f).ToString()));
            // A null response or null FeatureIds leaves the set empty, so every feature asked
            // about becomes Disable.
            var activeIds = new HashSet<string>(response?.FeatureIds ?? new string[0]);
            _segmentIds = response?.SegmentIds ?? _segmentIds;

            var changes = new List<(FeatureType, FeatureStatus, FeatureStatus)>();
            lock (_statuses)
            {
                foreach (var feature in features)
                {
                    // A feature not yet stored reads as the enum's default value here, and that
                    // counts as its old status.
                    _statuses.TryGetValue(feature, out var oldStatus);
                    var newStatus = activeIds.Contains(((int)feature).ToString()) ? FeatureStatus.Enable : FeatureStatus.Disable;
                    _statuses[feature] = newStatus;
                    if (newStatus != oldStatus)
                        changes.Add((feature, oldStatus, newStatus));
                }
            }

            // The events are raised after the lock is released, so handlers never run while
            // holding it.
            foreach (var (feature, oldStatus, newStatus) in changes)
                OnFeatureStatusChanged?.Invoke(feature, oldStatus, newStatus);
            // Raised after every answer, even when nothing changed.
            OnFeaturesStatusUpdated?.Invoke();
        }
    }
}
