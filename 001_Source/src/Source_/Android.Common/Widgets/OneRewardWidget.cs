/*
 * Adapts the SDK reward widget to IOneRewardWidget. InitializeAsync creates the SDK widget once,
 * subscribes Pass to its events and starts it. It returns a task that Pass completes with the
 * converted status on a received event, or with null on an error event. Pass also turns
 * status-change, data and popup-close events into StatusChanged, DataUpdated and PopupClosed.
 * OpenPopup, RefreshData and the exchange-rate methods use the SDK widget without a null check, so
 * they need InitializeAsync to have run.
 */
using Android.App;

using Com.Cie.Events;

using ZALVETIA.Common.Managers.TotalRewardSocial;

using System;
using System.Threading.Tasks;

using XLog;

namespace BrivaRix.Android.Common
{
    public class OneRewardWidget : Java.Lang.Object, IEventCallback, IOneRewardWidget 
    {
        private readonly string _telraniaRewardPlatformId;
        private AndroidOneRewardWidget _oneReward;
        /// <summary>
        /// Replaced on each InitializeAsync call. TrySetResult is used so that received or error
        /// events arriving after completion are ignored instead of throwing.
        /// </summary>
        private TaskCompletionSource<TrsStatus> _iniTaskCompletionSource = new TaskCompletionSource<TrsStatus>();
        private static Logger Logger = LogManager.Default.GetLogger(nameof(OneRewardWidget));
        /// <summary>
        /// Both events start with empty handlers, so they can be invoked without null checks.
        /// </summary>
        public event Action StatusChanged = () => { };
        public event Action DataUpdated = () => { };

        public OneRewardWidget(string telraniaRewardPlatformId)
        {
            _telraniaRewardPlatformId = telraniaRewardPlatformId;
        }

        public void Pass(global::Com.Cie.Events.Event e)
        {
            Logger.Debug($"Pass event {e.Type}");

            switch (e.Type)
            {
                // A received event completes the pending initialization task with the current
                // status, which may be null, and raises DataUpdated only for a non-null status.
                case "OneRewardEvent.received":
                    var status = ToTotalRewardStatus();
                    _iniTaskCompletionSource.TrySetResult(status);
                    if (status != null)
                        DataUpdated();
                    break;
                case "OneRewardEvent.statusChange":
                    StatusChanged();
                    break;
                case "OneRewardEvent.error":
                    // An error completes the pending task with null instead of faulting it.
                    _iniTaskCompletionSource.TrySetResult(null);
                    break;
                case "OneRewardPopupEvent.dataReceived":
                    // Popup data events raise PopupClosed only when the payload text is the close
                    // marker; event types not listed here are ignored.
                    if (e.Data.ToString() == "OneRewardPopupEvent.close")
                        PopupClosed?.Invoke();
                    break;
            }
        }

        /// <summary>
        /// Any failure reading the level-up points, e.g. missing app rewards, is logged and yields
        /// 0, so the rest of the status is still returned.
        /// </summary>
        private long TryGetLevelUpStatusPoints()
        {
            try
            {
                return _oneReward.OneRewardResponseData.AppRewards.LevelUpStatusPoints;
            }
            catch (Exception e)
            {
                Logger.Error("Error getting OneRewardResponseData.AppRewards.LevelUpStatusPoints", e);
                return 0;
            }
        }

        public void OpenPopup(string deepLink = null)
        {
            Logger.Debug("OpenPopup");

            // The popup needs a live activity. It opens only when the application is a
            // MainApplication with MainActivity set, which holds while the activity is created or
            // resumed; otherwise the call does nothing.
            if (global::Android.App.Application.Context is MainApplication mainActivity && mainActivity.MainActivity != null)
            {
                Logger.Debug("OpenPopup opening...");
                _oneReward.OpenPopup(mainActivity.MainActivity, deepLink);
            }
        }

        public event Action PopupClosed;

        public Task<TrsStatus> InitializeAsync(string trUrl, string appKey, string userId, string sessionId, string currency)
        {
            _iniTaskCompletionSource = new TaskCompletionSource<TrsStatus>();

            // The SDK widget and its event subscription are created once; later calls reuse them
            // and only call Init again, so Pass is never subscribed twice.
            if(_oneReward == null)
            {
                _oneReward = new AndroidOneRewardWidget();
                _oneReward.OnEvent += Pass;
            }

            _oneReward.Init(trUrl, appKey, userId, sessionId, "USD", _telraniaRewardPlatformId, "en");

            Logger.Debug($"InitWithUrl {trUrl}, {userId}");

            return _iniTaskCompletionSource.Task;
        }

        /// <summary>
        /// Converted afresh on every read; null until the SDK has status data.
        /// </summary>
        public TrsStatus CurrentStatus => ToTotalRewardStatus();

        private TrsStatus ToTotalRewardStatus()
        {
            try
            {
                // Returns null when the widget, its response data or its status is missing.
                // Exceptions during conversion are logged as warnings and also give null.
                if (_oneReward == null || _oneReward.OneRewardResponseData == null || _oneReward.OneRewardResponseData.Status == null)
                    return null;

                return new TrsStatus
                {
                    Enabled = true,
                    Status = (Slots.Common.Managers.TotalRewardSocial.TrsStatusType)_oneReward.OneRewardResponseData.Status.StatusId,
                    StatusPoints = _oneReward.OneRewardResponseData.Status.StatusPoints,
                    TrAccountId = _oneReward.OneRewardResponseData.Status.TrAccountId,
                    TrEnabled = _oneReward.OneRewardResponseData.Status.TrEnabled,
                    LevelUpStatusPoints = TryGetLevelUpStatusPoints()
                };
            }
            catch (Exception e)
            {
                Logger.Warn(nameof(ToTotalRewardStatus), e);
            }

            return null;
        }

        public int GetStatusPointsForAmount(double amount)
        {
            // The amount is narrowed to float for the SDK call, so values beyond float precision
            // are rounded, e.g. 16777217.0 becomes 16777216.
            var result = _oneReward.ExchangeRate.GetStatusPointsForAmount((float)amount);
            Logger.Debug($"GetStatusPointsForAmount({amount})={result}");
            return result;
        }

        public int GetRewardCreditsForAmount(double amount)
        {
            var result = _oneReward.ExchangeRate.GetRewardCreditsForAmount((float)amount);
            Logger.Debug($"GetRewardCreditsForAmount({amount})={result}");
            return result;
        }

        public void RefreshData()
        {
            Logger.Debug("RefreshData");

            _oneReward.RetrieveOneRewardData();
        }
    }
}
