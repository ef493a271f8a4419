/*
 * Turns gameplay, purchase, gifting, remote-asset, social-login and error occurrences into calls
 * on one IAnalyticsService, so the rest of the client reports through a single shared object
 * instead of holding the service itself. Initialize must run before Instance is used; it builds
 * the object around the given service. Most public methods then forward to that service with a
 * fixed ApplicationEvents identifier, optionally adding a text label or an integer value. The only
 * state kept between calls is the start time that AppStarted sets and LobbyIsShownAndReady reads.
 * Private helpers build the shared detail text for remote-asset and payment events.
 */
using System;
using System.Globalization;
using FluorineFx;
using InAppPurchases;
using Slots.Common.Authentication.Flow;
using Slots.Common.Helpers;
using Slots.Common.PaymentsV2;
using XLog;

namespace Slots.Common.Analytics
{
    public class Analytics
    {
        /// <summary>
        /// Slot index that SetCredentials passes to SetVariable; the authentication state text is
        /// stored under this slot.
        /// </summary>
        private const int CredentialsCustomDimension = 1;
        private const int LevelCustomDimension = 2;
        /// <summary>
        /// Shared label for remote-asset events; package "lobby", version "3" and url "x" give
        /// "lobby package with version = 3 and url = x". Error details or messages are appended
        /// after it.
        /// </summary>
        private const string RemoteAssetsInfoTemplate = "{0} package with version = {1} and url = {2}";
        /// <summary>
        /// Shared instance; null until Initialize runs, and replaced by every later Initialize
        /// call.
        /// </summary>
        private static Analytics _instance;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Set by AppStarted. If AppStarted has not run on this instance, it still holds
        /// default(DateTime), and LobbyIsShownAndReady measures from that value.
        /// </summary>
        private DateTime _appStartTime;

        /// <summary>
        /// Private, so instances come only from Initialize.
        /// </summary>
        private Analytics(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
        }

        /// <summary>
        /// Returns null before Initialize, so any call made through it before setup throws
        /// NullReferenceException.
        /// </summary>
        public static Analytics Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The new instance discards the previous one, including any start time recorded by
        /// AppStarted, so AppStarted has to follow the last Initialize call.
        /// </summary>
        public static void Initialize(IAnalyticsService analyticsService)
        {
            _instance = new Analytics(analyticsService);
        }

        public void AppStarted()
        {
            // Marks the start of the load-time measurement that LobbyIsShownAndReady completes.
            _appStartTime = DateTime.Now;
        }

        public void LobbyIsShownAndReady()
        {
            // Elapsed local time since AppStarted; a start followed by lobby readiness 12 seconds
            // later gives a 12-second span. It is sent as a timing under category "Application"
            // with an empty label.
            TimeSpan loadingDuration = DateTime.Now - _appStartTime;
            _analyticsService.LogTiming(loadingDuration, "Application", "Time from start to lobby readiness", string.Empty);
        }

        public void UserLoggedOutInSettings()
        {
            // Settings login and logout are bare events with no label or value.
            _analyticsService.LogEvent(ApplicationEvents.SettingsLogout);
        }

        public void UserLoggedInInSettings()
        {
            _analyticsService.LogEvent(ApplicationEvents.SettingsLogin);
        }

        /// <summary>
        /// The exception object goes to LogException. The string overload below goes to LogError
        /// instead, the same path that ApplicationLogicError uses.
        /// </summary>
        public void ExceptionOccured(Exception ex)
        {
            _analyticsService.LogException(ex);
        }

        public void ExceptionOccured(string exceptionString)
        {
            _analyticsService.LogError(exceptionString);
        }

        public void ApplicationLogicError(string str)
        {
            _analyticsService.LogError(str);
        }

        public void NotificationSettingsChanged(bool newEnabledState)
        {
            // true selects NotificationEnabled and false selects NotificationDisabled, so each
            // change produces exactly one event.
            var analyticsEvent = newEnabledState ? ApplicationEvents.NotificationEnabled : ApplicationEvents.NotificationDisabled;
            _analyticsService.LogEvent(analyticsEvent);
        }

        public void ServerReturnedError(string text)
        {
            // The server text is passed through ExceptionHelper.CutStackTrace first, so what gets
            // logged is that helper's output rather than the raw text.
            _analyticsService.LogError(ExceptionHelper.CutStackTrace(text));
        }

        public void ScreenShown(string screenName)
        {
            // The caller's screen name is passed through unchanged as the screen identifier.
            _analyticsService.LogScreen(screenName);
        }

        public void ReportUserAgent()
        {
            _analyticsService.ReportUserAgent();
        }

        public void CollectCompensation()
        {
            // Compensation, gift collection and gift sending each have a start event plus Ok and
            // Fail variants, all of them bare.
            _analyticsService.LogEvent(ApplicationEvents.CollectCompensation);
        }

        public void CollectCompensationOk()
        {
            _analyticsService.LogEvent(ApplicationEvents.CollectCompensationOk);
        }

        public void CollectCompensationFail()
        {
            _analyticsService.LogEvent(ApplicationEvents.CollectCompensationFail);
        }

        public void CollectGift()
        {
            _analyticsService.LogEvent(ApplicationEvents.CollectGift);
        }

        public void CollectGiftOk()
        {
            _analyticsService.LogEvent(ApplicationEvents.CollectGiftOk);
        }

        public void CollectGiftFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.CollectGiftFailed);
        }

        public void GiftSend()
        {
            _analyticsService.LogEvent(ApplicationEvents.GiftSend);
        }

        public void GiftSendOk()
        {
            _analyticsService.LogEvent(ApplicationEvents.GiftSendOk);
        }

        public void GiftSendFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.GiftSendFailed);
        }

        /// <summary>
        /// Failure events for coins, personal offers, replay bonus games, machines and XP
        /// multipliers follow one pattern: the PaymentError's ToString text becomes the event
        /// label.
        /// </summary>
        public void BuyCoinsFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsFailed, paymentError.ToString());
        }

        public void PaymentPageFailed(Exception ex)
        {
            // Only the exception's short type name is sent, with no namespace, message or stack,
            // so different failures of the same type share one label. A null ex throws
            // NullReferenceException.
            _analyticsService.LogEvent(ApplicationEvents.PaymentPageFailed, ex.GetType().Name);
        }

        public void BuyCoinsRestoreFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsRestoreFailed, paymentError.ToString());
        }

        public void BuyCoinsCanceled()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsCanceled);
        }

        /// <summary>
        /// Success events for each product family carry the cost string as the label and the
        /// integer price as the value. The RestoredOk variants send the same pair under their own
        /// events.
        /// </summary>
        public void BuyCoinsOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsOk, cost, price);
        }

        public void BuyCoinsRestoredOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsRestoredOk, cost, price);
        }

        /// <summary>
        /// The initial purchase event carries the cost as the label but no value; the price is sent
        /// only with the Ok events.
        /// </summary>
        public void BuyCoins(string cost)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoins, cost);
        }

        public void BuyPersonalOffer()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOffer);
        }

        public void BuyPersonalOfferOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOfferOk, cost, price);
        }

        public void BuyPersonalOfferRestoredOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOfferRestoredOk, cost, price);
        }

        public void BuyPersonalOfferCanceled()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOfferCanceled);
        }

        public void BuyPersonalOfferFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOfferFailed, paymentError.ToString());
        }

        public void BuyPersonalOfferRestoreFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyPersonalOfferRestoreFailed, paymentError.ToString());
        }

        public void BuyXpMultiplier()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplier);
        }

        public void SupportPageOpened()
        {
            _analyticsService.LogEvent(ApplicationEvents.SupportPageOpened);
        }

        public void BuyCoinsOpened()
        {
            // The "Opened" events carry nothing beyond their identifier.
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsOpened);
        }

        public void BuyCoinsServiceError()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyCoinsServiceError);
        }

        public void BuyReplayBonusGame()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGame);
        }

        public void BuyReplayBonusGameOpened()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameOpened);
        }

        public void BuyReplayBonusGameOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameOk, cost, price);
        }

        public void BuyReplayBonusGameRestoredOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameRestoredOk, cost, price);
        }

        public void BuyReplayBonusGameCanceled()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameCanceled);
        }

        public void BuyReplayBonusGameFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameFailed, paymentError.ToString());
        }

        public void BuyReplayBonusGameRestoreFailed(Payments.PaymentError paymentError)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyReplayBonusGameRestoreFailed, paymentError.ToString());
        }

        public void BuyMachine(string machineName)
        {
            // Machine purchase events are labelled by machine name instead of cost. Only
            // BuyMachineOk and BuyMachineRestoredOk add the price as a value.
            _analyticsService.LogEvent(ApplicationEvents.BuyMachine, machineName);
        }

        public void BuyMachineOpened(string machineName)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineOpened, machineName);
        }

        public void BuyMachineOk(string machineName, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineOk, machineName, price);
        }

        public void BuyMachineRestoredOk(string machineName, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineRestoredOk, machineName, price);
        }

        public void BuyMachineCanceled(string machineName)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineCanceled, machineName);
        }

        public void BuyMachineFailed(Payments.PaymentError paymentStatus)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineFailed, paymentStatus.ToString());
        }

        public void BuyMachineRestoreFailed(Payments.PaymentError paymentStatus)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyMachineRestoreFailed, paymentStatus.ToString());
        }

        public void XpMultiplierOpened()
        {
            _analyticsService.LogEvent(ApplicationEvents.XpMultiplierOpened);
        }

        public void ClientOutOfDate()
        {
            _analyticsService.LogEvent(ApplicationEvents.ClientOutOfDate);
        }

        public void RewardCollected(long totalFbReward)
        {
            // The total is formatted with the current culture, unlike AutoSpinsAreChosen, which
            // uses the invariant culture.
            _analyticsService.LogEvent(ApplicationEvents.RewardCollected, totalFbReward.ToString());
        }

        public void BuyXpMultiplierOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplierOk, cost, price);
        }

        public void BuyXpMultiplierRestoredOk(string cost, int price)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplierRestoredOk, cost, price);
        }

        public void BuyXpMultiplierCanceled()
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplierCanceled);
        }

        public void BuyXpMultiplierFailed(Payments.PaymentError paymentStatus)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplierFailed, paymentStatus.ToString());
        }

        public void BuyXpMultiplierRestoreFailed(Payments.PaymentError paymentStatus)
        {
            _analyticsService.LogEvent(ApplicationEvents.BuyXpMultiplierRestoreFailed, paymentStatus.ToString());
        }

        public void SetCredentials(AuthenticationState credentials)
        {
            // Sets a variable instead of logging an event; the value is the AuthenticationState's
            // ToString text stored under slot CredentialsCustomDimension (1).
            _analyticsService.SetVariable(CredentialsCustomDimension, credentials.ToString());
        }

        public void SetLevel(int currentLevel)
        {
        }

        public void LogServerResponseTime(TimeSpan timing)
        {
            // Uses the same timing category as LobbyIsShownAndReady, but the caller supplies the
            // span instead of it being measured here.
            _analyticsService.LogTiming(timing, "Application", "Response time", string.Empty);
        }

        public void DailyBonusCollected()
        {
            // Daily bonus, super bonus and loading-failure events are bare identifiers.
            _analyticsService.LogEvent(ApplicationEvents.DailyBonusCollected);
        }

        public void DailyBonusCollectFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.DailyBonusCollectFailed);
        }

        public void DailyBonusFriendsCalc()
        {
            _analyticsService.LogEvent(ApplicationEvents.DailyBonusFriendsCalc);
        }

        public void DailyBonusFriendsCalcFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.DailyBonusFriendsCalcFailed);
        }

        public void SuperBonusCollected()
        {
            _analyticsService.LogEvent(ApplicationEvents.SuperBonusCollected);
        }

        public void SuperBonusSpinFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.SuperBonusSpinFailed);
        }

        public void SuperBonusCollectFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.SuperBonusCollectFailed);
        }

        public void SlotLoadingFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.SlotLoadingFailed);
        }

        public void BonusGameLoadingFailed()
        {
            _analyticsService.LogEvent(ApplicationEvents.BonusGameLoadingFailed);
        }

        public void MachineDeleted(string machineName, int userLevel)
        {
            // Machine download and delete events carry the machine name as the label and the
            // user's level as the integer value.
            _analyticsService.LogEvent(ApplicationEvents.MachineDeleted, machineName, userLevel);
        }

        public void MachineDownload(string machineName, int userLevel)
        {
            _analyticsService.LogEvent(ApplicationEvents.MachineDownload, machineName, userLevel);
        }

        public void FreeDoubleXpReceived(int userLevel)
        {
            // Here the level goes into the label as text, not into the value slot as in
            // MachineDownload.
            _analyticsService.LogEvent(ApplicationEvents.FreeDoubleXpReceived, userLevel.ToString());
        }

        public void PurchaseWhenFreeDoubleXp(string cost, int price)
        {
            // Has the same cost-and-price shape as the BuyXxxOk events, but under its own
            // identifier.
            _analyticsService.LogEvent(ApplicationEvents.PurchaseWhenFreeDoubleXp, cost, price);
        }

        public void PaymentError(string paymentInfoString)
        {
            // Payment errors go to LogError rather than LogEvent, with a fixed prefix; "card
            // declined" becomes "PAYMENT ERROR. card declined".
            _analyticsService.LogError(string.Format("PAYMENT ERROR. {0}", paymentInfoString));
        }

        public void PaymentRestoreError(string paymentInfoString)
        {
            _analyticsService.LogError(string.Format("PAYMENT RESTORE ERROR. {0}", paymentInfoString));
        }

        public void CouponsApiError(string error)
        {
            // API errors for coupons, contests, cheats and authentication are sent as events with
            // the error text as the label, not through LogError.
            _analyticsService.LogEvent(ApplicationEvents.CouponsApiError, error);
        }

        public void ContestsApiError(string error)
        {
            _analyticsService.LogEvent(ApplicationEvents.ContestsApiError, error);
        }

        public void SlotCheatsApiError(string error)
        {
            _analyticsService.LogEvent(ApplicationEvents.SlotCheatsApiError, error);
        }

        public void BonusCheatsApiError(string error)
        {
            _analyticsService.LogEvent(ApplicationEvents.BonusCheatsApiError, error);
        }

        public void AuthenticationApiError(string error)
        {
            _analyticsService.LogEvent(ApplicationEvents.AuthenticationApiError, error);
        }

        public void AutoSpinsPanelIsShown()
        {
            _analyticsService.LogEvent(ApplicationEvents.AutoSpinsPanelIsShown);
        }

        public void AutoSpinsAreChosen(long count)
        {
            // Builds an event on the spot with category "Free Spins" and the count as its name, so
            // a count of 25 gives the name "25". InvariantCulture keeps the text the same on every
            // device culture.
            _analyticsService.LogEvent(new AnalyticsEvent("Free Spins", count.ToString(CultureInfo.InvariantCulture)));
        }

        public void AutoSpinsAreStopped()
        {
            _analyticsService.LogEvent(ApplicationEvents.AutoSpinsAreStopped);
        }

        public void FreeContestsClicked()
        {
            // Both contest clicks share the ContestsInLobby event and differ only by label.
            _analyticsService.LogEvent(ApplicationEvents.ContestsInLobby, "Free Contests Clicked");
        }

        public void MachineInContestsClicked()
        {
            _analyticsService.LogEvent(ApplicationEvents.ContestsInLobby, "Machine In Contests Clicked");
        }

        public void GoldenRoomTooltip()
        {
            _analyticsService.LogEvent(ApplicationEvents.GoldenRoomTooltip);
        }

        public void GoldenRoomOpened()
        {
            _analyticsService.LogEvent(ApplicationEvents.GoldenRoomOpened);
        }

        public void GoldenRoomUnlocked()
        {
            _analyticsService.LogEvent(ApplicationEvents.GoldenRoomUnlocked);
        }

        public void GoldenRoomVideoSlotOpened()
        {
            _analyticsService.LogEvent(ApplicationEvents.GoldenRoomVideoSlotOpened);
        }

        public void RateUsPopupShown()
        {
            _analyticsService.LogEvent(ApplicationEvents.RateUsPopupShown);
        }

        public void RateUsPopupRateClicked()
        {
            _analyticsService.LogEvent(ApplicationEvents.RateUsPopupRateClicked);
        }

        public void RateUsPopupLaterClicked()
        {
            _analyticsService.LogEvent(ApplicationEvents.RateUsPopupLaterClicked);
        }

        public void RateUsPopupNoThanksClicked()
        {
            _analyticsService.LogEvent(ApplicationEvents.RateUsPopupNoThanksClicked);
        }

        public void Spin(int lines, int bet, long totalValue)
        {
            // Label combining lines and bet; 20 lines with bet 5 give "20 Lines X 5 Bet".
            const string spinLabelFormat = "{0} Lines X {1} Bet";
            // The long total is cast to int to fill the value slot. Without a checked context, a
            // total beyond int range keeps only its low 32 bits.
            _analyticsService.LogEvent(ApplicationEvents.Spin, string.Format(spinLabelFormat, lines, bet), (int) totalValue);
        }

        public void FirstTimeDeposit(string cost)
        {
            // The first deposit is labelled with its cost string and carries no value.
            _analyticsService.LogEvent(ApplicationEvents.FirstTimeDeposit, cost);
        }

        public void FirstRun()
        {
            // Run and retention milestones are bare events; deciding when each one applies is left
            // to the caller.
            _analyticsService.LogEvent(ApplicationEvents.FirstRun);
        }

        public void SecondRetention()
        {
            _analyticsService.LogEvent(ApplicationEvents.SecondRetention);
        }

        public void RetentionInSevenDays()
        {
            _analyticsService.LogEvent(ApplicationEvents.RetentionInSevenDays);
        }

        public void RetentionInThirtyDays()
        {
            _analyticsService.LogEvent(ApplicationEvents.RetentionInThirtyDays);
        }

        public void RemoteAssetsPackagePending(string packageId, string version, string url)
        {
            // Pending, missing, downloaded, request and timeout events all use the formatted
            // RemoteAssetsInfoTemplate text as their label.
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsPackagePending, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsPackageMissing(string packageId, string version, string url)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsPackageMissing, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsPackageToDownloadAttempt(string packageId, string version, string url, int attempt)
        {
            // The attempt number fills the value slot, so repeated attempts for one package share
            // a label and differ only by value.
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsPackageToDownloadAttempt, string.Format(RemoteAssetsInfoTemplate, packageId, version, url), attempt);
        }

        public void RemoteAssetsPackageDownloaded(string packageId, string version, string url)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsPackageDownload, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsPackageError(string packageId, string version, string url, Exception error)
        {
            // Text from WrapError is appended directly after the formatted package info.
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsPackageError, string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + WrapError(error));
        }

        public void RemoteAssetsSendRequestPackage(string packageId, string version, string url)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsRequestPackage, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsRequestPackageTimeOut(string packageId, string version, string url)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsRequestPackageTimeOut, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsMapDownloadingError(string packageId, string version, string url, Exception error)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsMapDownloadingError, string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + WrapError(error));
        }

        public void RemoteAssetsMapDownload(string packageId, string version, string url)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsMapDownloaded, string.Format(RemoteAssetsInfoTemplate, packageId, version, url));
        }

        public void RemoteAssetsMapInvalid(string packageId, string version, string url, string message)
        {
            // This overload appends the caller's message with no separator. The Exception overload
            // below goes through WrapError, whose text starts with a newline.
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsMapInvalid, string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + message);
        }

        public void RemoteAssetsMapInvalid(string packageId, string version, string url, Exception error)
        {
            _analyticsService.LogEvent(ApplicationEvents.RemoteAssetsMapInvalid, string.Format(RemoteAssetsInfoTemplate, packageId, version, url) + WrapError(error));
        }

        /// <summary>
        /// Turns an exception into appended detail text. Its full ToString output is passed through
        /// XLog.ExceptionUtil.CleanStackTrace and then Core.Http.UriUtil.Encode, and is prefixed
        /// with a newline and " Error description =". A null error throws NullReferenceException at
        /// ToString.
        /// </summary>
        private static string WrapError(Exception error)
        {
            var exceptionErrorDescription = Core.Http.UriUtil.Encode(XLog.ExceptionUtil.CleanStackTrace(error.ToString()), false);
            return "\n Error description =" + exceptionErrorDescription;
        }

        private static string GetPeymentInfoString(IPayment<PaymentExtra> payment)
        {
            // Slash-separated fields in a fixed order: purchase type, product type, product name,
            // transaction id, user id, error, error description. Three of them are read through
            // payment.Extra.
            var paymentInfoString = string.Format(
                "Purchase type: {0}/ Product type: {1}/ Product name: {2}/ Transaction id: {3}" +
                "/User id: {4}/ Error: {5}/ Error description: {6}",
                payment.PurchaseType,
                payment.Extra.ProductType,
                payment.ProductName,
                payment.Extra.TransactionId,
                payment.Extra.UserId,
                payment.Error,
                payment.ErrorDescription);
            return paymentInfoString;
        }

        public void PurchaseFailed(IPayment<PaymentExtra> payment)
        {
            // Each payment lifecycle method here and below sends its own NPS event with the full
            // GetPeymentInfoString text as the label, so they differ only by event identifier.
            _analyticsService.LogEvent(ApplicationEvents.NPS_Purchase_Failed, GetPeymentInfoString(payment));
        }

        public void PaymentSuccess(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Success, GetPeymentInfoString(payment));
        }

        public void PaymentVerifyFailed(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Verify_Failed, GetPeymentInfoString(payment));
        }

        public void PaymentNeedsRetry(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Needs_Retry, GetPeymentInfoString(payment));
        }

        public void PaymentLost(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Lost, GetPeymentInfoString(payment));
        }

        public void PaymentCanceled(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Canceled, GetPeymentInfoString(payment));
        }

        public void PaymentTransactionCreated(Payments.PaymentInfo paymentInfo)
        {
            // Transaction creation uses its own layout built from PaymentInfo, including cost and
            // UserDbId, instead of the IPayment helper.
            var paymentInfoString = string.Format(
                "Product type: {0}/ Product name: {1}/ Cost: {2}/ User id: {3} /Transaction id: {4}",
                paymentInfo.ProductType,
                paymentInfo.ProductName,
                paymentInfo.ProductCost,
                paymentInfo.UserDbId,
                paymentInfo.TransactionId);

            _analyticsService.LogEvent(ApplicationEvents.NPS_Transaction_Created, paymentInfoString);
        }

        public void PaymentTransactionCreateFailed(
            Payments.PaymentInfo paymentInfo,
            Payments.ProductType productType,
            string productName,
            long userId)
        {
            // Only the error description is read from paymentInfo; product type, name and user id
            // come from the separate parameters.
            var paymentInfoString = string.Format(
                "Error: {0}/ Product type: {1}/ Product name: {2}/ User id: {3}",
                paymentInfo.ErrorDescription,
                productType,
                productName,
                userId);
            _analyticsService.LogEvent(ApplicationEvents.NPS_Transaction_Create_Failed, paymentInfoString);
        }

        public void PaymentRecovered(IPayment<PaymentExtra> payment)
        {
            // Recovery success and failure reuse the same payment detail text as the other NPS
            // events.
            _analyticsService.LogEvent(ApplicationEvents.NPS_Payment_Recovered, GetPeymentInfoString(payment));
        }

        public void PaymentRecoveryFailed(IPayment<PaymentExtra> payment)
        {
            _analyticsService.LogEvent(ApplicationEvents.NPS_PaymentRecoveryFailed, GetPeymentInfoString(payment));
        }

        /**
        FaceBook analytics
        **/

        public void FbLogin()
        {
            // Most Facebook events are bare. FbFriendsUpsellShown is labelled with its source, and
            // the invite events carry the friend count as label text.
            _analyticsService.LogEvent(ApplicationEvents.FbLogin);
        }

        public void FbNoFriendsDuringLogin()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbNoFriendsDuringLogin);
        }

        public void FbNoEmailDuringLogin()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbNoEmailDuringLogin);
        }

        public void FbEmailUpsellShown()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbEmailUpsellShown);
        }

        public void FbFriendsUpsellShown(string source)
        {
            _analyticsService.LogEvent(ApplicationEvents.FbFriendsUpsellShown, source);
        }

        public void FbEmailUpsellGranted()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbEmailUpsellGranted);
        }

        public void FbFriendsUpsellGranted()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbFriendsUpsellGranted);
        }

        public void FbPublishShown()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbPublishShown);
        }

        public void FbPublishGranted()
        {
            _analyticsService.LogEvent(ApplicationEvents.FbPublishGranted);
        }

        public void FbInviteFriendsShown(int count)
        {
            // The count is formatted with the current culture into the label, so 3 friends shown
            // gives "3".
            _analyticsService.LogEvent(ApplicationEvents.FbInviteFriendsShown, count.ToString());
        }

        public void FbInviteFriendsInvited(int count)
        {
            _analyticsService.LogEvent(ApplicationEvents.FbInviteFriendsInvited, count.ToString());
        }

        public void SBR_RespinWindow()
        {
            // The SBR_ events carry no label or value, and each method maps to the
            // ApplicationEvents member of the same name.
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinWindow);
        }

        public void SBR_SpinAgain()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_SpinAgain);
        }

        public void SBR_CloseWindow()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_CloseWindow);
        }
        
        public void SBR_BuyDialogWindow()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_BuyDialogWindow);
        }

        public void SBR_BuyDialog_Buy()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_BuyDialog_Buy);
        }

        public void SBR_BuyDialogCancel()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_BuyDialogCancel);
        }

        public void SBR_AreYouSurePopup()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_AreYouSurePopup);
        }

        public void SBR_AreYouSurePopup_Close()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_AreYouSurePopup_Close);
        }

        public void SBR_AreYouSurePopup_SpinNow()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_AreYouSurePopup_SpinNow);
        }

        public void SBR_RespinBonusAfterPurchase_Screen()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinBonusAfterPurchase_Screen);
        }

        public void SBR_RespinBonusAfterPurchase_SpinNow()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinBonusAfterPurchase_SpinNow);
        }

        public void SBR_RespinBonusAfterPurchase_Collected()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinBonusAfterPurchase_Collected);
        }

        public void SBR_RespinPayment_Successful()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinPayment_Successful);
        }

        public void SBR_RespinPayment_Failed()
        {
            _analyticsService.LogEvent(ApplicationEvents.SBR_RespinPayment_Failed);
        }

        public void LevelValueOutOfRange(string description)
        {
            // Reported under InboxLevelValueOutOfRange, whose name differs from the method's; the
            // caller's description becomes the label.
            _analyticsService.LogEvent(ApplicationEvents.InboxLevelValueOutOfRange, description);
        }
    }
}
