/*
 * Wraps the One Reward widget around one stored status. Initialize sends the widget the config's
 * reward URL and app key with the session's ids, keeps the returned status, then raises
 * Initialized and StatusUpdate even if the widget threw. Widget events replace the status later.
 * With no status, purchase exchanges give 0 and refreshes are skipped.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;

using Slots.Common;
using Slots.Common.Config;
using Slots.Common.Managers.TotalRewardSocial;

using XLog;

namespace ZALVETIA.Common.Managers.TotalRewardSocial
{
    /// <summary>
    /// The user's Playtika Rewards (Total Rewards Social) status, through the platform's One Reward widget:
    /// initialized for the session's user at the reward server that the config names; purchase amounts are
    /// exchanged into status points and reward credits at the widget's rates; the popup is the widget's. A popup
    /// asked before the status is known is shown once it is (ShowDelayedPopup).
    /// </summary>
    public class TrsController : ITrsController
    {
        private const string Currency = "USD";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TrsController));

        private readonly IOneRewardWidget _widget;
        private readonly IGameSession _gameSession;
        private readonly IDynamicConfig _dynamicConfig;

        private TrsStatus _status;
        private bool _popupDelayed;

        public TrsController(IOneRewardWidget widget, IGameSession gameSession, IDynamicConfig dynamicConfig)
        {
            _widget = widget;
            _gameSession = gameSession;
            _dynamicConfig = dynamicConfig;

            // Both events run one handler that rereads the widget's CurrentStatus, and subscribing
            // here lets updates arrive even before Initialize.
            _widget.StatusChanged += OnWidgetStatusChanged;
            _widget.DataUpdated += OnWidgetStatusChanged;
        }

        public event Action Initialized;

        public event Action<TrsStatusType?> StatusUpdate;

        /// <summary>
        /// Reads Bronze while no status is known, either before initialization or after it failed.
        /// </summary>
        public TrsStatusType CurrentStatus => _status?.Status ?? TrsStatusType.Bronze;

        public long StatusPoints => _status?.StatusPoints ?? 0;

        public bool IsEnabled => _status != null && _status.Enabled;

        public bool IsTrEnabled => IsEnabled && _status.TrEnabled;

        /// <summary>
        /// True for any stored status, even one whose Enabled is false, whereas IsEnabled also
        /// needs that flag.
        /// </summary>
        public bool IsFeatureEnabled => _status != null;

        public bool IsInitialized { get; private set; }

        public int GetStatusPointsAmountForPurchase(double amount)
        {
            return IsEnabled ? _widget.GetStatusPointsForAmount(amount) : 0;
        }

        public int GetRewardCreditsAmountForPurchase(double amount)
        {
            return IsEnabled ? _widget.GetRewardCreditsForAmount(amount) : 0;
        }

        public long GetStatusPointsForLevelUp()
        {
            return _status?.LevelUpStatusPoints ?? 0;
        }

        public void HandleLevelUp()
        {
            if (IsEnabled)
                _widget.RefreshData();
        }

        public void HandleSuccessfulPurchase()
        {
            if (IsEnabled)
                _widget.RefreshData();
        }

        /// <summary>
        /// Callers cannot await this, so errors are caught inside and completion is announced
        /// through Initialized.
        /// </summary>
        public async void Initialize()
        {
            if (IsInitialized)
                return;

            try
            {
                var session = _gameSession.SessionInfo;
                _status = await _widget.InitializeAsync(
                    _dynamicConfig.GetValue<string>("other:one_reward_url"),
                    _dynamicConfig.GetValue<string>("other:app_key"),
                    session?.userDbId.ToString(CultureInfo.InvariantCulture),
                    session?.sessionId,
                    Currency);
            }
            catch (Exception e)
            {
                Log.Error("One Reward widget not initialized", e);
            }

            // This is set even after a failure, so a null status then reads as initialized but
            // off, and delayed popups can still open.
            IsInitialized = true;
            Initialized?.Invoke();
            StatusUpdate?.Invoke(_status?.Status);
        }

        public Task OpenConsentPopupAsync()
        {
            return OpenTrsNativePopup();
        }

        public Task OpenTrsNativePopup()
        {
            // Before initialization the request is only remembered and an already completed task
            // is returned; ShowDelayedPopup opens the popup later.
            if (!IsInitialized)
            {
                _popupDelayed = true;
                return Task.CompletedTask;
            }

            var closed = new TaskCompletionSource<bool>();
            Action onClosed = null;
            // The handler removes itself on the first PopupClosed, so each call's task completes
            // once and the widget keeps no reference to it.
            onClosed = () =>
            {
                _widget.PopupClosed -= onClosed;
                closed.TrySetResult(true);
            };
            _widget.PopupClosed += onClosed;
            _widget.OpenPopup();
            return closed.Task;
        }

        public Task ShowDelayedPopup()
        {
            // The flag is cleared before opening, so repeated calls open the delayed popup only
            // once.
            if (!_popupDelayed || !IsInitialized)
                return Task.CompletedTask;

            _popupDelayed = false;
            return OpenTrsNativePopup();
        }

        private void OnWidgetStatusChanged()
        {
            var status = _widget.CurrentStatus;
            // A null status from the widget is ignored, so the last known status stays and no
            // event is raised.
            if (status == null)
                return;

            _status = status;
            StatusUpdate?.Invoke(status.Status);
        }
    }
}
