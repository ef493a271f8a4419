/*
 * No-op IAdxService that tracks nothing: its methods do nothing, AdxClientId is empty and
 * IsInitialized stays false, since nothing in the class sets it.
 */
using Slots.Common.Authentication.Model;

namespace Slots.Common.AdExchange
{
    public class AdxServiceFake : IAdxService
    {
        public string Currency
        {
            get; 
            set;
        }

        public string AdxClientId
        {
            get { return ""; }
        }

        public bool IsInitialized
        {
            get;
            protected set;
        }

        public void Initialize()
        {
        }

        public void InitializeAuthRequest(InstallationTrackingParametersRequestPart request)
        {
        }

        /// <summary>
        /// Leaves the login request unchanged, whereas AdXServiceBase at least fills in organic
        /// defaults.
        /// </summary>
        public void InitLoginRequest(LoginApiRequest loginRequest)
        {
        }

        public void RefreshAdXReferral()
        {
        }
    }
}
