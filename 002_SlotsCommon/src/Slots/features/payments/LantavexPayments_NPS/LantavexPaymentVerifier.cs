/*
 * Verifies a purchase by reporting it to the transaction backend and mapping the returned status
 * onto the payment's VerifyStatus of Success, NeedRetry or Unrecoverable. Verify sends the update
 * through the internal-purchase API for free currencies and through the transaction API otherwise,
 * then stores the response on PaymentExtra. An IN_PROCESS answer is polled through
 * CheckTransactionForCompletion before ProcessTransactionStatus classifies it. Retry verdicts for
 * null responses, unknown statuses and TRANSACTION_NOT_FOUND escalate to Unrecoverable once a
 * timeout has passed since the first such result, using timestamps kept on the payment's extra so
 * they span repeated Verify calls on the same payment.
 */
using System;
using System.Threading.Tasks;
using Core;
using InAppPurchases;
using Slots.Common.API;
using Slots.Common.Payments;
using XLog;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.Payments.Model;
using Slots.Common.DeviceInfo;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Payments.Abstract;
using Slots.Common.Payments.InternalPurchase;
using Slots.Common.Config;

namespace Slots.Common.PaymentsV2.NPS
{
    public class LantavexPaymentVerifier<TPurchase> : IPaymentVerifier<TPurchase, PaymentExtra> where TPurchase : Purchase
    {

        static readonly Logger Log = LogManager.Default.GetLogger("LantavexPaymentVerifier");

        readonly ITransactionService _api;
        readonly IPaymentMethodProvider _paymentMethodProvider;
        readonly IInternalPurchaseService _internalPurchaseApi;
        /// <summary>
        /// Supplies the HTTP timeout, the IN_PROCESS poll count and delay, and the two escalation
        /// timeouts.
        /// </summary>
        readonly LantavexPaymentSettings _settings;
        readonly IEventStreamWritersFactory _esWritersFactory;
        /// <summary>
        /// Read only for the NATIVE_TRANSACTION_DUPLICATED retry switch.
        /// </summary>
        readonly IDynamicConfig _dynamicConfig;

        public LantavexPaymentVerifier(ITransactionService api,
                                      IPaymentMethodProvider paymentMethodProvider,
                                      IInternalPurchaseService internalPurchaseApi,
                                      LantavexPaymentSettings settings,
                                      IEventStreamWritersFactory esWritersFactory,
                                      IDynamicConfig dynamicConfig)
        {
            _api = api;
            _paymentMethodProvider = paymentMethodProvider;
            _internalPurchaseApi = internalPurchaseApi;
            _settings = settings;
            _esWritersFactory = esWritersFactory;
            _dynamicConfig = dynamicConfig;
        }


        /// <summary>
        /// Results are reported only through fields on payment, and exceptions from the API calls
        /// themselves are not caught here, so they reach the caller.
        /// </summary>
        public virtual async Task Verify(Payment<TPurchase, PaymentExtra> payment)
        {
            // The buy-dialog action event is posted before any server call, so it is recorded even
            // if verification later fails or throws.
            _esWritersFactory.CreatePaymentsWriter(payment.Extra.TranFunnelId).PostProviderBuyDialogUserActionEvent(payment.Purchase.Status, true);

            var validationValues = payment.GetValidationValues();
            // The backend gets the ticket under the key "transactionTicket" only when a
            // TransactionId exists.
            if (!string.IsNullOrEmpty(payment.Extra.TransactionId))
            {
                validationValues["transactionTicket"] = payment.Extra.TransactionId;
            }
            var paymentMethod = _paymentMethodProvider.GetPaymentMethod();

            TransactionStatusEntity response;
            // Free currencies bypass the billing provider and send only the TransactionId, with no
            // validation values or payment method.
            if (InternalPurchaseCurrencyUtil.IsFreeCurrency(payment.Extra.CurrencyId))
                response = await _internalPurchaseApi.TransactionUpdate(payment.Extra.TransactionId);
            else
            {
                // Pras maps to the PX billing method; every other payment method is sent as
                // Braintree.
                var billingPaymentMethod = paymentMethod == PaymentMethod.Pras ? BillingPaymentMethod.PX : BillingPaymentMethod.Braintree;
                // ConfigureAwait(false) lets the rest of Verify resume off the calling
                // synchronization context.
                response = await _api.UpdateTransaction(payment.Extra.TransactionId, paymentMethod, validationValues, payment.IsRecovery, _settings.HttpTimeout, billingPaymentMethod).ConfigureAwait(false);
            }

            try
            {
                var resp = response;
                payment.Extra.TransactionStatus = resp.Status;
                payment.Extra.TransactionStatusEntity = resp;
                // During recovery the server's ticket replaces the stored TransactionId, so the
                // status polling below and later attempts query the ticket the server returned.
                if (payment.IsRecovery && !string.IsNullOrEmpty(resp.TransactionTicket))
                    payment.Extra.TransactionId = resp.TransactionTicket;
            }
            catch (AppException)
            {
                // If storing the response throws AppException, the response is dropped and handled
                // like a missing one below.
                response = null;
                payment.Extra.TransactionStatusEntity = null;
                payment.Extra.TransactionStatus = "(null)";
            }

            // A missing response takes the timed NeedRetry path rather than a fixed verdict.
            if (response == null)
            {
                payment.ErrorDescription = "response is (null)";
                HandleNeedRetry(payment);
                return;
            }

            // IN_PROCESS is the only status that starts polling; all others are classified from
            // this single response.
            if (response.Status == "IN_PROCESS")
            {
                await CheckTransactionForCompletion(payment);
            }
            else
            {
                ProcessTransactionStatus(response, payment);
            }
        }

        /// <summary>
        /// Polls GetTransactionStatus until the status leaves IN_PROCESS or InProcessRetryCount
        /// polls have been made, waiting InProcessRetryTimeout between polls. With a count of 3,
        /// polls 0 and 1 may wait and repeat, and poll 2 is classified whatever it says, so an
        /// IN_PROCESS that lasts ends as NeedRetry; a count of 0 or 1 classifies the first poll.
        /// </summary>
        async Task CheckTransactionForCompletion(Payment<TPurchase, PaymentExtra> payment)
        {
            for (var j = 0; ; j++)
            {
                var response = await _api.GetTransactionStatus(payment.Extra.TransactionId).ConfigureAwait(false);

                try
                {
                    payment.Extra.TransactionStatus = response.Status;
                    payment.Extra.TransactionStatusEntity = response;
                }
                catch (AppException)
                {
                    payment.Extra.TransactionStatusEntity = null;
                    payment.Extra.TransactionStatus = "(null)";
                }

                if (response == null)
                {
                    payment.ErrorDescription = "response is (null)";
                    HandleNeedRetry(payment);
                    return;
                }

                if (response.Status == "IN_PROCESS" && j < _settings.InProcessRetryCount - 1)
                {
                    await System.Threading.Tasks.Task.Delay(_settings.InProcessRetryTimeout);
                    continue;
                }

                ProcessTransactionStatus(response, payment);
                return;
            }
        }

        /// <summary>
        /// Maps the backend status string to the payment's verdict; the switch matches exact,
        /// case-sensitive strings.
        /// </summary>
        void ProcessTransactionStatus(TransactionStatusEntity response, IPayment<PaymentExtra> payment)
        {
            switch (response.Status)
            {
                case "OK":
                    payment.VerifyStatus = VerifyStatus.Success;
                    break;

                // ALREADY_PROVIDED still counts as success but also marks the payment with the
                // Duplicate warning.
                case "ALREADY_PROVIDED":
                    payment.VerifyStatus = VerifyStatus.Success;
                    payment.Warning = PaymentWarning.Duplicate;
                    break;

                // These set NeedRetry directly, without the timeout check in HandleNeedRetry, so
                // on their own they never escalate to Unrecoverable.
                case "IN_PROCESS":
                case "INVALID_REQUEST":
                    payment.VerifyStatus = VerifyStatus.NeedRetry;
                    break;

                case "NATIVE_TRANSACTION_DUPLICATED":
                    // When the dynamic config flag other:Payment_NativeTransactionDuplicatedRetry
                    // reads true the payment is retried; otherwise it is given up as
                    // Unrecoverable.
                    payment.VerifyStatus = _dynamicConfig.GetValueSafe<bool>("other:Payment_NativeTransactionDuplicatedRetry") ? VerifyStatus.NeedRetry : VerifyStatus.Unrecoverable;
                    break;

                case "TRANSACTION_REJECTED":
                case "FULFILLED_EXTERNALLY":
                case "RECEIPT_VALIDATION_FAILED":
                case "FORCE_CLOSE":
                    payment.VerifyStatus = VerifyStatus.Unrecoverable;
                    break;
                case "REWARD_FAILED":
                    payment.VerifyStatus = VerifyStatus.Unrecoverable;
                    // Also records that the reward step failed, which the plain Unrecoverable
                    // cases above do not.
                    payment.Extra.RewardFailed = true;
                    break;

                case "TRANSACTION_NOT_FOUND":
                    //If previous status has been set and diiference between current timestamp
                    //and then is greater than PaymentUnrecoverableTimeout, set the payment status
                    //to VerifyStatus.Unrecoverable, else set it to VerifyStatus.NeedRetry
                    HandleTransactionNotFound(payment);
                    break;
                default:
                    // Unknown statuses are logged and described on the payment, then get the same
                    // timed NeedRetry handling as a null response.
                    Log.Error($"Unexpected status = '{response.Status}' with message = '{response.Message}'");
                    payment.ErrorDescription = $"status = {response.Status}, message = \"{response.Message}\"";
                    HandleNeedRetry(payment);
                    break;
            }
        }

        /// <summary>
        /// A zero TransactionNotFoundTimestamp means not yet seen, so the first NOT_FOUND stores
        /// the current UTC ticks and retries, and later ones compare the elapsed time with
        /// PaymentUnrecoverableTimeout. With a 10-minute timeout, a NOT_FOUND 12 minutes after the
        /// first makes the payment Unrecoverable, while one at 4 minutes retries again; this class
        /// never clears the stamp, so the window runs from the first occurrence.
        /// </summary>
        void HandleTransactionNotFound(IPayment<PaymentExtra> payment)
        {
            Log.Info($"Transaction status is TRANSACTION_NOT_FOUND. Checking TransactionNotFoundTimestamp.");
            if (payment.Extra.TransactionNotFoundTimestamp == 0)
            {
                payment.Extra.TransactionNotFoundTimestamp = DateTime.UtcNow.Ticks;

                payment.VerifyStatus = VerifyStatus.NeedRetry;
                Log.Info($"TransactionNotFoundTimestamp is not set, setting TransactionNotFoundTimestamp = {payment.Extra.TransactionNotFoundTimestamp}. Marking payment as NeedRetry.");
            }
            else
            {
                Log.Info($"TransactionNotFoundTimestamp = {payment.Extra.TransactionNotFoundTimestamp}. Checking if PaymentUnrecoverableTimeout has expired.");
                var diff = TimeSpan.FromTicks(DateTime.UtcNow.Ticks - payment.Extra.TransactionNotFoundTimestamp);
                if (diff > _settings.PaymentUnrecoverableTimeout)
                {
                    payment.VerifyStatus = VerifyStatus.Unrecoverable;
                    Log.Info("PaymentUnrecoverableTimeout has expired. Marking payment as Unrecoverable.");
                }
                else
                {
                    payment.VerifyStatus = VerifyStatus.NeedRetry;
                    Log.Info("PaymentUnrecoverableTimeout has not yet expired. Marking payment as NeedRetry.");
                }
            }
        }


        /// <summary>
        /// Same scheme as HandleTransactionNotFound but with its own TransactionNeedRetryTimestamp
        /// and PaymentNeedRetryTimeout, so the two windows run independently and a NOT_FOUND stamp
        /// neither starts nor shortens this one.
        /// </summary>
        void HandleNeedRetry(IPayment<PaymentExtra> payment)
        {
            Log.Info($"Transaction status is NEED_RETRY. Checking TransactionNeedRetryTimestamp.");
            if (payment.Extra.TransactionNeedRetryTimestamp == 0)
            {
                payment.Extra.TransactionNeedRetryTimestamp = DateTime.UtcNow.Ticks;

                payment.VerifyStatus = VerifyStatus.NeedRetry;
                Log.Info($"TransactionNeedRetryTimestamp is not set, setting TransactionNeedRetryTimestamp = {payment.Extra.TransactionNeedRetryTimestamp}. Marking payment as NeedRetry.");
            }
            else
            {
                Log.Info($"TransactionNeedRetryTimestamp = {payment.Extra.TransactionNeedRetryTimestamp}. Checking if PaymentNeedRetryTimeout has expired.");
                var diff = TimeSpan.FromTicks(DateTime.UtcNow.Ticks - payment.Extra.TransactionNeedRetryTimestamp);
                if (diff > _settings.PaymentNeedRetryTimeout)
                {
                    payment.VerifyStatus = VerifyStatus.Unrecoverable;
                    Log.Info("PaymentNeedRetryTimeout has expired. Marking payment as Unrecoverable.");
                }
                else
                {
                    payment.VerifyStatus = VerifyStatus.NeedRetry;
                    Log.Info("PaymentNeedRetryTimeout has not yet expired. Marking payment as NeedRetry.");
                }
            }
        }
    }
}
