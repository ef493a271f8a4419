/*
 * Runs one purchase through the payment flow service and reports the outcome as a PaymentInfo
 * instead of letting flow exceptions escape. Buy first asks the service for recoverable purchases.
 * If one matches the requested product by mobile product name, it recovers that one instead of
 * buying again; otherwise it starts a new purchase. A completed purchase is filled in by
 * AddPurchaseInfo, posted as a success event, acknowledged and announced as a sale. Each exception
 * caught inside the flow is mapped to a PaymentError and passed to HandleException, which logs it
 * and posts a failure event.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.API.Model.Payments;
using Slots.Common.Authentication.SocialNetwork;
using Slots.Common.Events;
using Slots.Common.Payments.Abstract;
using Slots.Common.PaymentsV2;
using Psf.PaymentFlow;
using Psf.PaymentFlow.Exceptions;
using Psf.PaymentFlow.Models;
using XLog;
using Slots.Common.Lobby.Model.Payments;

namespace Slots.Common.Payments
{
    public class LantavexPaymentFlowFacade : ILantavexPaymentFlowFacade
    {
        static readonly Logger Log = LogManager.Default.GetLogger("LantavexPaymentFlowFacade");

        private readonly IPaymentFlowService _paymentFlowService;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        private readonly IEventPublisher _eventPublisher;
        private readonly IGameSession _gameSession;
        private readonly ISocialService _socialService;
        private readonly IPaymentFlowRecoveryFacade _recoveryFacade;
        private readonly IFeaturesErrorsEventStream _eventStream;

        public LantavexPaymentFlowFacade(
            IPaymentFlowService paymentFlowService,
            IEventStreamWritersFactory esWritersFactory,
            IEventPublisher eventPublisher,
            IGameSession gameSession,
            ISocialService socialService,
            IPaymentFlowRecoveryFacade recoveryFacade,
            IFeaturesErrorsEventStream eventStream)
        {
            _paymentFlowService = paymentFlowService;
            _esWritersFactory = esWritersFactory;
            _eventPublisher = eventPublisher;
            _gameSession = gameSession;
            _socialService = socialService;
            _recoveryFacade = recoveryFacade;
            _eventStream = eventStream;
        }

        /// <summary>
        /// Product type, name and payment option are set before any call, so even a failure report
        /// names the product. Catch blocks set Error but never touch Status; Status becomes
        /// Completed only for a recovered or completed purchase.
        /// </summary>
        public async Task<PaymentsV2.PaymentInfo> Buy(CurrencyInfoBase currencyInfo, PaymentsV2.ProductType productType, TransactionSource transactionSource, long userDbId, string tranFunnelId)
        {
            var info = new PaymentsV2.PaymentInfo
            {
                ProductType = productType,
                ProductName = currencyInfo.productName,
                PaymentOptionType = currencyInfo.paymentTypeId
            };

            // The transaction source enum is passed as its numeric value. The MobileProductName on
            // this object is the key the recovery check compares against.
            var productInfo = new ProductInfo((long)currencyInfo.pageAttributeId, currencyInfo.productName, (long)transactionSource);
            try
            {
                var recoverProductList = await _paymentFlowService.GetRecoverablePurchasesAsync().ConfigureAwait(false);
                // An unfinished purchase of the same product takes priority, so no new purchase is
                // attempted while a matching recoverable one exists. A null list is treated as
                // nothing to recover.
                if (recoverProductList != null && recoverProductList.Any(product => productInfo.MobileProductName == product.MobileProductName))
                {
                    var productToRecover = recoverProductList.First(product => productInfo.MobileProductName == product.MobileProductName);
                    Log.Info($"[PaymentFlow] No of products in recovery list:{recoverProductList.Count()} Product to recover: {productToRecover.MobileProductName} ");
                    // A null result means recovery failed. That case returns PurchaseForbidden
                    // directly, without going through HandleException and without posting a
                    // failure event.
                    var recoveredResult = await _recoveryFacade.RecoverSubscriptionProductAsync(productToRecover, tranFunnelId, true, CancellationToken.None);
                    if (recoveredResult != null)
                    {
                        // The recovered path sends a sale event but neither posts a payment
                        // success event nor calls Acknowledged.
                        AddPurchaseInfo(info, currencyInfo, recoveredResult, userDbId);
                        info.Status = PaymentStatusV2.Completed;
                        _eventPublisher.SendMessageAsync(new SaleEvent(info, _gameSession.SessionInfo.payingUser));
                        return info;
                    }
                    Log.Info("[PaymentFlow] Recover for product " + productToRecover.MobileProductName + " failed");
                    info.Error = PaymentsV2.PaymentError.PurchaseForbidden;
                    return info;
                }
                var purchaseResult = await _paymentFlowService.PurchaseAsync(productInfo, CancellationToken.None).ConfigureAwait(false);
                AddPurchaseInfo(info, currencyInfo, purchaseResult, userDbId);

                // Every state other than Completed maps to None. For example, Canceled gives None
                // plus a failure event below, while any other non-completed state gives None with
                // no event at all.
                info.Status = purchaseResult.State == PurchaseState.Completed
                        ? PaymentStatusV2.Completed
                        : PaymentStatusV2.None;

                if (purchaseResult.State == PurchaseState.Completed)
                {
                    Log.Info("[PaymentFlow] Product: " + currencyInfo.productName + " purchase completed");
                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentSuccessEvent(info);
                    // Acknowledged is reached only on the completed path, after the success event
                    // is posted; canceled or other results are not acknowledged here.
                    _paymentFlowService.Acknowledged(purchaseResult);
                    _eventPublisher.SendMessageAsync(new SaleEvent(info, _gameSession.SessionInfo.payingUser));
                    Log.Info("[PaymentFlow] Product: " + currencyInfo.productName + " is acknowledged");
                }
                else if (purchaseResult.State == PurchaseState.Canceled)
                {
                    _socialService.LogFBEvent("Purchase Canceled");
                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFailedEvent(info);
                }
            }
            catch (TransactionNotCreatedException ex)
            {
                // Each catch records its own PaymentError and description, then reports through
                // HandleException. Clauses are tried in order, so the PaymentFlowException and
                // Exception clauses only receive what the earlier clauses did not match.
                info.TransactionStatus = ex.Status;
                info.Error = PaymentsV2.PaymentError.TransactionNotCreated;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (PaymentTransactionFailedException ex)
            {
                info.TransactionStatus = ex.TransactionStatus;
                // CanRecover on the exception decides between the recoverable and the
                // non-recoverable error code.
                info.Error = ex.CanRecover ? PaymentsV2.PaymentError.PaymentTransactionFailedRecoverable : PaymentsV2.PaymentError.PaymentTransactionFailedNonRecoverable;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (TransactionCreationFailedException ex)
            {
                info.Error = PaymentsV2.PaymentError.TransactionCreationFailed;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (TransactionIncompleteException ex)
            {
                info.Error = PaymentsV2.PaymentError.TransactionIncomplete;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (PurchaseFailedException ex)
            {
                info.Error = PaymentsV2.PaymentError.PurchaseFailed;
                // Only this case uses the exception's Reason as the description instead of its
                // full ToString text.
                info.ErrorDescription = ex.Reason;
                HandleException(info, ex, tranFunnelId);
            }
            catch (PurchaseForbiddenException ex)
            {
                info.Error = PaymentsV2.PaymentError.PurchaseForbidden;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (PurchasingUnavailableException ex)
            {
                info.Error = PaymentsV2.PaymentError.PurchasingUnavailable;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (PaymentFlowException ex)
            {
                info.Error = PaymentsV2.PaymentError.PaymentFlowException;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }
            catch (Exception ex)
            {
                // Any exception not matched above lands here, including ones thrown while posting
                // events or acknowledging inside the try block.
                info.Error = PaymentsV2.PaymentError.OtherException;
                info.ErrorDescription = ex.ToString();
                HandleException(info, ex, tranFunnelId);
            }

            return info;
        }

        /// <summary>
        /// Shared by the recovery and purchase paths. TransactionId falls back to 0, and
        /// RewardBundles to null, when the result has no payment transaction or no bundles.
        /// </summary>
        private static void AddPurchaseInfo(PaymentsV2.PaymentInfo info, CurrencyInfoBase currencyInfo, PurchaseResult purchaseResult, long userDbId)
        {
            info.CurrencyInfo = currencyInfo;
            info.TransactionId = purchaseResult.PaymentTransaction?.TransactionTicket ?? 0;
            info.ProductName = currencyInfo.productName;
            // Invariant culture keeps the decimal point fixed, so a cost of 4.99 is written as
            // "4.99" even under a culture that uses a comma.
            info.ProductCost = currencyInfo.cost.ToString(CultureInfo.InvariantCulture);
            info.UserDbId = userDbId;
            info.RewardBundles = purchaseResult.PaymentTransaction?.Bundles?.ToRewardsBundles();
        }

        /// <summary>
        /// Called only after the caller has set Error and ErrorDescription, so the failure event
        /// posted on the funnel's payments writer carries them. Every error is tagged Subscription
        /// in both the log and the feature error stream.
        /// </summary>
        private void HandleException(PaymentsV2.PaymentInfo paymentInfo, Exception flowEx, string tranFunnelId)
        {
            Log.Info($"[Subscription] Error when trying to purchase: {paymentInfo.ProductName}, exception: {flowEx}.");
            _eventStream.LogFeatureError(GameErrorsEventType.Subscription, "Error on purchase flow using payment flow", flowEx);
            _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFailedEvent(paymentInfo);
        }
    }
}
