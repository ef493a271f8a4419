/*
 * Pras store side of IApplicationMarketplace: creates PrasService on first need, checks for and
 * opens app updates, and passes session changes on to the service. Reading IsUpdateAvailable
 * starts a check under a lock and returns the value stored so far. The first check builds the
 * service from a session token fetched from the payment server API, while the update page can
 * build it with empty authentication. The rating calls do nothing.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Runtime;

using Org.Json;

using Pras;

using Slots.Common;
using Slots.Common.API;
using Slots.Common.Authentication;
using Slots.Common.Helpers;

using static System.String;

namespace BrivaRix.Android.Select
{
    public class SelectApplicationMarketplace : IApplicationMarketplace, IListener<AuthenticationSessionChangedEvent>
    {
        private static readonly XLog.Logger Logger = XLog.LogManager.Default.GetLogger(nameof(SelectApplicationMarketplace));

        private readonly Config _prasConfig;
        private readonly MainActivity _activity;
        private readonly IPaymentServiceApi _paymentServiceApi;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Null until InitPrasService or InitPrasServiceForUpdate creates it.
        /// </summary>
        private PrasService _prasService;
        private bool _isUpdateAvailable;
        private bool _isPrasServiceInitialized;
        /// <summary>
        /// Checks run one at a time through this lock; an OperationCanceledException out of the
        /// locked block is dropped silently, while other errors are logged.
        /// </summary>
        private readonly LockWithCancellation _lockCheckUpdate = new LockWithCancellation();

        public SelectApplicationMarketplace(Config prasConfig, MainActivity activity, IPaymentServiceApi paymentServiceApi, IEventAggregator eventAggregator)
        {
            _prasConfig = prasConfig;
            _activity = activity;
            _paymentServiceApi = paymentServiceApi;
            _eventAggregator = eventAggregator;
            _eventAggregator.AddListener(this);
        }

        private async void CheckUpdate()
        {
            try
            {
                using (var l = await _lockCheckUpdate.ExecuteWithCancellationAsync())
                {
                    await InitPrasService();

                    Logger.Info("Checking app update.");

                    // The bundle from PreloadUpdate carries a Code: 0 means an update is
                    // available, and any other value, say 1, stores false and is logged.
                    int code = (await _prasService.PreloadUpdate()).GetInt(BundleKey.Code);
                    _isUpdateAvailable = code == 0;

                    Logger.Info($"Is update available: {_isUpdateAvailable}. Code: {code}.");
                }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.Error("Error getting app update.", ex);
            }
        }

        private async Task InitPrasService()
        {
            if (_isPrasServiceInitialized)
                return;

            Logger.Info("PrasService init.");

            var sessionTokenResponse = await _paymentServiceApi.GetSessionToken();
            _prasService = await PrasService.Create(_activity, _prasConfig, GetAuthInfoFromToken(sessionTokenResponse.authToken));
            // The flag is set only after the service is created, so a failed token fetch or
            // creation is retried on the next check.
            _isPrasServiceInitialized = true;
        }

        private async Task InitPrasServiceForUpdate()
        {
            if (_isPrasServiceInitialized)
                return;

            Logger.Info("PrasService inited for update.");

            // With no session-authenticated service yet, the update flow gets one built from an
            // empty AuthenticationInfo, so no token fetch is needed.
            _prasService = await PrasService.Create(_activity, _prasConfig, new AuthenticationInfo());
        }

        private static AuthenticationInfo GetAuthInfoFromToken(string authToken)
        {
            // The token's text before its first underscore is Base64 of a UTF-8 JSON object with
            // sessionId and userId. A token without an underscore makes Substring throw, which
            // CheckUpdate logs.
            byte[] data = Convert.FromBase64String(authToken.Substring(0, authToken.IndexOf('_')));
            var json = new JSONObject(System.Text.Encoding.UTF8.GetString(data));

            return new AuthenticationInfo
            {
                SessionId = json.GetString("sessionId"),
                UserId = json.GetString("userId"),
                AppUserToken = authToken
            };
        }

        public void OpenRatePage()
        {
        }

        public async void OpenUpdatePage()
        {
            try
            {
                await InitPrasServiceForUpdate();
                await _prasService.PerformUpdate(false);
            }
            catch (Exception e)
            {
                Logger.Error("Error opening update page.", e);
            }
        }

        public void OpenRateDialog()
        {
        }

        public bool IsUpdateAvailable
        {
            get
            {
                // Does not wait for the check it starts: the returned value comes from an earlier
                // completed check and is false until one has finished.
                CheckUpdate();
                return _isUpdateAvailable;
            }
        }

        public bool IsVersionCanCheckOnStore => true;

        public async void Handle(AuthenticationSessionChangedEvent message)
        {
            // Without a session-authenticated service there is nothing to update.
            if (!_isPrasServiceInitialized)
                return;

            try
            {
                // Only the user id and session id are passed; AppUserToken is left unset in this
                // object.
                await _prasService.UpdateAuth(new AuthenticationInfo
                {
                    UserId = message.SessionInfo.userDbId.ToString(),
                    SessionId = message.SessionInfo.sessionId
                });
            }
            catch (Exception ex)
            {
                Logger.Error("Error while updating pras service auth: " +
                             $"userId - {message?.SessionInfo?.userDbId}.", ex);
            }
        }

        public void Dispose()
        {
            _eventAggregator.RemoveListener(this);
        }
    }
}
