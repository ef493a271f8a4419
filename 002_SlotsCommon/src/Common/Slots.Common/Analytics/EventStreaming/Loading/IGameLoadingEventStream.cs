using Core.Network;
using Slots.Common.Analytics.Network;
using Slots.Common.AppsFlyer;

namespace Slots.Common.Analytics.EventStreaming.Loading
{
    public interface IGameLoadingEventStream
    {
        /// <summary>
        /// Initialize event stream. Should be called in Monosyne initial stage.
        /// </summary>
        void LateInitialize(
            IEventStream eventStream, 
            INetworkStatusMonitor networkStatusMonitor, 
            IAppsFlyerService appsFlyerService,
            IPlatformNetworkConnectionManager networkConnectionManager);
        
        void TrackConfigStatues();

        /// <summary>
        /// Should be called right after Autofac container is ready.
        /// </summary>
        void AutofacReady();
 
        void ApplicationStarted();
        
        void DynamicConfigLoaded(string version);
        
        void PreLobbyLoad();
        
        void LoginRequestSent(); 
        
        void LoginComplete(string userServiceVersion, bool isReconnecting, bool soundEnabled);

        void LoginTracked();
        
        void ClientReady(string source);

        void LoginPreloadCompleted();

        void AssetDownloadStarted(string id);
        
        void AssetDownloadFinished(string id, GameLoadingEventStream.BundleStatus status, int size = 0);

        /// <summary>
        /// Should be called right after the last pre-login subconscious popup (with links to Inapp) was closed.
        /// In other cases should be not called.
        /// </summary>
        void InappsClosed();
        
        void LoadingComplete();
        
        void LoginScreenShown(bool forced);
        
        void LoginModeSelected(string loginType, bool forced);

        void WelcomeBonusCollected(long balance, string source);

        void LoadingError(string errorDescription, string additionalData);

        void LoadingErrorStart(string errorDescription, string additionalData);
    }
}
