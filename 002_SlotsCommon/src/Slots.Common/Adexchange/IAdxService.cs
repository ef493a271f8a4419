/*
 * Contract for an ad-exchange service that exposes a client id and a settable currency, reports
 * whether it is initialized, and receives install-tracking and login request objects.
 */
using Monosyne;

namespace Slots.Common.AdExchange
{
    public interface IAdxService
    {
        string AdxClientId { get; }
        string Currency { get; set; }
        bool IsInitialized { get; }

        void Initialize();
        void InitializeAuthRequest(Authentication.Model.InstallationTrackingParametersRequestPart request);
        void InitLoginRequest(Authentication.Model.LoginApiRequest loginRequest);
        void RefreshAdXReferral();
    }
}
