/*
 * Forwards app analytics events to an ad-exchange tracker. Subclasses supply InitializeCore,
 * TrackEventCore, TrackSaleEventCore and RefreshAdXReferral, while this base reacts to bus
 * messages for sales, restored purchases, social login, level-ups, sessions, game launches and
 * test events. Non-sale events go through TrackEvent, which logs tracker exceptions and swallows
 * them. Initialize sets Currency, starts the tracker, refreshes the referral and records the
 * app-open event before marking itself initialized. The stored "AdXReferral" value feeds auth and
 * login requests, and one-off flags and retention timestamps live in key-value storage, so each
 * milestone is reported once while its key stays stored.
 */
using System;
using System.Threading;
using Slots.Common.Analytics;
using Slots.Common.Authentication;
using Slots.Common.Authentication.Flow;
using Slots.Common.Authentication.Model;
using Slots.Common.Config;
using Slots.Common.DeviceInfo;
using Slots.Common.Events;
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments;
using NLog;

namespace Slots.Common.AdExchange
{
    /// <summary>
    /// Message handlers are explicit interface implementations, so they can be called only through
    /// an IListener&lt;T&gt; reference and not as public methods of this class.
    /// </summary>
    public abstract class AdXServiceBase : IAdxService,
        IListener<SaleEvent>,
        IListener<PurchaseRestoredEvent>,
        IListener<AuthenticationStateChangedEvent>,
        IListener<AuthenticationSessionChangedEvent>,
        IListener<GameLaunchEvent>,
        IListener<LevelUpEvent>, IListener<TestEvent>
    {
        /// <summary>
        /// Tracked with the application version as data each time Initialize gets past
        /// RefreshAdXReferral.
        /// </summary>
        private const string AppOpenEvent = "Open Application";
        protected readonly IKeyValueStorage _keyValueStorage;
        protected readonly IDeviceInfo _deviceInfo;

        protected readonly UserSettings _userSettings;
        private readonly DynamicConfig _dynamicConfig;

        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public abstract void RefreshAdXReferral();

        protected abstract void TrackEventCore(string eventName, string data);

        protected abstract void TrackSaleEventCore(string data, PaymentInfo paymentInfo);

        protected abstract void InitializeCore();

        protected AdXServiceBase(
            IKeyValueStorage keyValueStorage,
            IDeviceInfo deviceInfo,
            UserSettings userSettings,
            DynamicConfig dynamicConfig)
        {
            _keyValueStorage = keyValueStorage;
            _deviceInfo = deviceInfo;
            _userSettings = userSettings;
            _dynamicConfig = dynamicConfig;
        }

        /// <summary>
        /// Read from dynamic config on every access rather than cached.
        /// </summary>
        public string AdxClientId
        {
            get { return _dynamicConfig.Get<string>("other:adx_client_id"); }
        }

        public string Currency { get; set; }

        public bool IsInitialized
        {
            get; 
            protected set;
        }

        /// <summary>
        /// All steps share one try block. If InitializeCore or RefreshAdXReferral throws, the error
        /// is logged, the later steps are skipped and IsInitialized stays false. A failing app-open
        /// track does not block this, because TrackEvent catches its own errors.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // Keeps any Currency set before Initialize. Otherwise it falls back to the thread
                // culture's two-letter ISO language name, such as "en" for an English culture.
                Currency = Currency ?? Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;

                InitializeCore();
                RefreshAdXReferral();
                TrackEvent(AppOpenEvent, _deviceInfo.ApplicationVersion);
                IsInitialized = true;
            }
            catch (Exception ex)
            {
                Log.ErrorException("ADX Failed with Exception: ", ex);
            }
        }

        /// <summary>
        /// Passes the raw referral unparsed and asks the server side to parse it. A null or empty
        /// referral leaves the request untouched.
        /// </summary>
        public void InitializeAuthRequest(InstallationTrackingParametersRequestPart request)
        {
            string referralUrl = _keyValueStorage.Get<string>("AdXReferral", null);
            if (!string.IsNullOrEmpty(referralUrl))
            {
                request.creativeString = referralUrl;
                request.needParseCreativeString = true;
            }
        }

        /// <summary>
        /// Copies recognised referral keys into the login tracking fields. Keys match
        /// case-insensitively, unknown keys are ignored and a repeated key overwrites the earlier
        /// value. For "x.CH=fb&amp;cmp=42" it sets channel "fb" and campaign "42" and leaves
        /// invokerSource unset.
        /// </summary>
        public void InitLoginRequest(LoginApiRequest loginRequest)
        {
            string referralUrl = _keyValueStorage.Get<string>("AdXReferral", null);
            var parameters = AdXHelper.ParseReferralUrl(referralUrl);

            if (parameters.Length > 0)
            {
                foreach (var parameter in parameters)
                {
                    switch (parameter.Key.ToLower())
                    {
                        case "ch":
                            loginRequest.installationTrackingParametersRequest.channel = parameter.Value;
                            break;
                        case "afp":
                            loginRequest.installationTrackingParametersRequest.affiliate = parameter.Value;
                            break;
                        case "cmp":
                            loginRequest.installationTrackingParametersRequest.campaign = parameter.Value;
                            break;
                        case "src":
                            loginRequest.installationTrackingParametersRequest.src = parameter.Value;
                            break;
                        case "crt":
                            loginRequest.installationTrackingParametersRequest.creativeId = parameter.Value;
                            break;
                        case "p1":
                            loginRequest.installationTrackingParametersRequest.param1 = parameter.Value;
                            break;
                        case "p2":
                            loginRequest.installationTrackingParametersRequest.param2 = parameter.Value;
                            break;
                        case "p3":
                            loginRequest.installationTrackingParametersRequest.param3 = parameter.Value;
                            break;
                    }
                  
                }

                // Returning here skips the organic defaults even when none of the parsed keys
                // matched a known field.
                return;
            }

            // Reached only when no pair parsed: no referral, no dot, or no valid key=value piece.
            loginRequest.installationTrackingParametersRequest.invokerSource = "organic";
            loginRequest.installationTrackingParametersRequest.channel = "ad";
        }

        void IListener<PurchaseRestoredEvent>.Handle(PurchaseRestoredEvent message)
        {
            HandleSale(message.Cost, message.PaymentInfo);
        }

        void IListener<SaleEvent>.Handle(SaleEvent message)
        {
            HandleSale(message.Cost, message.PaymentInfo);
        }

        /// <summary>
        /// Sale and restored-purchase messages both arrive here, so a restored purchase can also
        /// trigger the first-deposit event.
        /// </summary>
        private void HandleSale(CurrencyInfoBase currencyInfo, PaymentInfo paymentInfo)
        {
            // A comma becomes a dot, so a cost printed as "12,5" under a comma-decimal culture is
            // sent as "12.5".
            string data = currencyInfo.cost.ToString().Replace(',', '.');

            if (!_keyValueStorage.Get<bool>("FirstTimeDepositMade", false))
            {
                Analytics.Analytics.Instance.FirstTimeDeposit(data);
                TrackEvent(AdXEvents.FTD, data);
                // Set only after both reports, so this block runs once while the flag stays
                // stored.
                _keyValueStorage.Put<bool>("FirstTimeDepositMade", true);
            }
            // Every sale reaches this call, and unlike TrackEvent it has no catch here, so its
            // exceptions propagate to the caller.
            TrackSaleEventCore(data, paymentInfo);
        }

        void IListener<AuthenticationStateChangedEvent>.Handle(AuthenticationStateChangedEvent message)
        {
            // Reports only the first change into SocialNetwork state. The stored flag suppresses
            // it on every later change.
            if (message.AuthenticationState == AuthenticationState.SocialNetwork
                && !_keyValueStorage.Get<bool>("FirstConnectToFb", false))
            {
                TrackEvent(AdXEvents.CONNECTED_TO_FB, string.Empty);
                _keyValueStorage.Put<bool>("FirstConnectToFb", true);
            }
        }

        void IListener<LevelUpEvent>.Handle(LevelUpEvent message)
        {
            // Only levels 2 and 5 are reported. Any other level is ignored.
            if (message.Level == 2)
            {
                TrackEvent(AdXEvents.REACHED_2_LEVEL, string.Empty);
                return;
            }

            if (message.Level == 5)
            {
                TrackEvent(AdXEvents.REACHED_5_LEVEL, string.Empty);
            }
        }

        /// <summary>
        /// Per-user keys form a chain, and each login advances it at most one stage. Example: first
        /// login on day 0 stores the time. A login on day 1.5 reports second-day retention. A login
        /// on day 3 reports seven-day retention (3 ≤ 7). A login on day 40 reports nothing for 30
        /// days and ends the chain.
        /// </summary>
        void IListener<AuthenticationSessionChangedEvent>.Handle(AuthenticationSessionChangedEvent message)
        {
            string KeyFor2ndDay = "For_2th_day_" + message.SessionInfo.userDbId;
            string KeyFor7Days = "For_7_days_" + message.SessionInfo.userDbId;
            string KeyFor30Days = "For_30_days_" + message.SessionInfo.userDbId;

            if (message.FirstLogin)
            {
                Analytics.Analytics.Instance.FirstRun();
                _keyValueStorage.Put(KeyFor2ndDay, DateTime.Now);
            }
            else
            {
                if (_keyValueStorage.Contains(KeyFor2ndDay))
                {
                    var lastLogin = _keyValueStorage.Get<DateTime>(KeyFor2ndDay, default(DateTime));
                    // A login less than one day later leaves the key in place, so a later session
                    // can still qualify.
                    if ((DateTime.Now - lastLogin).TotalDays >= 1.0)
                    {
                        TrackEvent(AdXEvents.SECOND_DAY_RETENTION, string.Empty);
                        Analytics.Analytics.Instance.SecondRetention();
                        _keyValueStorage.Remove(KeyFor2ndDay);
                        // Stores the first-login time, not now, so the 7- and 30-day windows count
                        // from the first login.
                        _keyValueStorage.Put(KeyFor7Days, lastLogin);
                    }
                }
                else if (_keyValueStorage.Contains(KeyFor7Days))
                {
                    var lastLogin = _keyValueStorage.Get<DateTime>(KeyFor7Days, default(DateTime));
                    var numDays = (DateTime.Now - lastLogin).TotalDays;

                    if (numDays <= 7.0)
                    {
                        Analytics.Analytics.Instance.RetentionInSevenDays();
                    }

                    // The chain advances even when the login falls outside the window, so the
                    // 30-day check still happens once.
                    _keyValueStorage.Remove(KeyFor7Days);
                    _keyValueStorage.Put(KeyFor30Days, lastLogin);
                }
                else if (_keyValueStorage.Contains(KeyFor30Days))
                {
                    var lastLogin = _keyValueStorage.Get<DateTime>(KeyFor30Days, default(DateTime));
                    var numDays = (DateTime.Now - lastLogin).TotalDays;

                    if (numDays <= 30.0)
                    {
                        Analytics.Analytics.Instance.RetentionInThirtyDays();
                    }

                    // No key is left after this, so later logins for this user do nothing here.
                    _keyValueStorage.Remove(KeyFor30Days);
                }
            }
        }

        void IListener<GameLaunchEvent>.Handle(GameLaunchEvent message)
        {
            // Each game launch is tracked as "Launch" with empty data.
            TrackEvent("Launch", "");
        }

        void IListener<TestEvent>.Handle(TestEvent message)
        {
            TrackEvent("test_event", message.Data);
        }

        /// <summary>
        /// Central path for all non-sale tracking. It logs at debug level, then logs and swallows
        /// any exception from TrackEventCore, so handlers and Initialize carry on.
        /// </summary>
        private void TrackEvent(string eventName, string data)
        {
            Log.Debug("Tracking event [{0}, {1}]", eventName, data);
            try
            {
                TrackEventCore(eventName, data);
            }
            catch (Exception ex)
            {
                Log.ErrorException(string.Format("Tracking event [{0}, {1}] failed", eventName, data), ex);
            }
        }
    }
}
