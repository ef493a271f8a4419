using System;
using System.Threading.Tasks;

namespace Slots.Common.FeatureChecker {
    public interface IFeaturesChecker {
        bool IsInitialized { get; }
        Task InitializeAsync();
        /// <summary>
        /// Return true if game feature is active. False otherwise.
        /// All the fetures are disabled by default.
        /// But if it is needed to enable an important feature makes no sense to wait for the complition of the request, it should be enabled by default.
        /// </summary>
        bool IsEnabled(FeatureType feature);
        /// <summary>
        /// Return true if any of the game features is active.
        /// </summary>
        bool IsEnabledAny(params FeatureType[] featureTypes);
        /// <summary>
        /// Return true if all the game features are active.
        /// </summary>
        bool IsEnabledAll(params FeatureType[] featureTypes);
        /// <summary>
        /// Requests game feature statuses (active, not active).
        /// </summary>
        Task GetFeatureStatusesAsync(params FeatureType[] features);

        event Action<FeatureType, FeatureStatus, FeatureStatus> OnFeatureStatusChanged;
        event Action OnFeaturesStatusUpdated;
    }
}
