/*
 * Recovers purchases that the payment flow service reports as recoverable. RunRecoveryFlowAsync
 * fetches the list under a one-slot semaphore and routes each item by product type: subscriptions
 * go through RecoverSubscriptionProductAsync on the payment flow service, in-app purchases go to
 * the older recovery on one or two InAppPurchases payment services, and other types are skipped.
 * Subscription recovery posts a recovered or failed payments event, can raise a restored-popup
 * event with bundles converted by ToRewardsBundles, and acknowledges the result back to the
 * payment flow service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Psf.PaymentFlow;
using Psf.PaymentFlow.Models;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.Events;
using Slots.Common.Helpers;
using XLog;

namespace Slots.Common.Payments
{
    public class PaymentFlowRecoveryFacade : IPaymentFlowRecoveryFacade, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PaymentFlowRecoveryFacade));
        private readonly IPaymentFlowService _paymentFlowService;
        private readonly IEventPublisher _eventPublisher;
        private readonly IEventStreamWritersFactory _esWritersFactory;
        private readonly InAppPurchases.IPaymentService _paymentService;
        /// <summary>
        /// May be null; the loop calls it through ?., so only the main payment service is required.
        /// </summary>
        private readonly InAppPurchases.IPaymentService _ePaymentService;
        private readonly IFeaturesErrorsEventStream _eventStream;
        /// <summary>
        /// One slot, so at most one holder at a time; RunRecoveryFlowAsync takes it for the whole
        /// pass and Dispose hands it to EnterAndDispose.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        public PaymentFlowRecoveryFacade(IPaymentFlowService paymentFlowService,
                                         IEventPublisher eventPublisher,
                                         IEventStreamWritersFactory esWritersFactory,
                                         InAppPurchases.IPaymentService paymentService,
                                         InAppPurchases.IPaymentService ePaymentService,
                                         IFeaturesErrorsEventStream eventStream)
        {
            _paymentFlowService = paymentFlowService;
            _eventPublisher = eventPublisher;
            _esWritersFactory = esWritersFactory;
            _paymentService = paymentService;
            _ePaymentService = ePaymentService;
            _eventStream = eventStream;
        }

        public async Task RunRecoveryFlowAsync()
        {
            using (await _semaphoreSlim.LockWithTagAsync())
            {
                var paymentsToRecover = await _paymentFlowService.GetRecoverablePurchasesAsync();
                // A null list ends the pass with nothing done; an empty list just skips the loop.
                if (paymentsToRecover == null)
                    return;
                foreach (var product in paymentsToRecover)
                {
                    if (IsSubscriptionProduct(product))
                    {
                        // The automatic pass uses a null funnel id, always shows the restored
                        // popup and cannot be cancelled; that method catches its own failures, so
                        // the loop goes on to the next product.
                        await RecoverSubscriptionProductAsync(product, default, true, CancellationToken.None);
                    }
                    else if (product.ProductType == Psf.PaymentFlow.Models.ProductType.InAppPurchase)
                    {
                        // Catching here keeps one failed in-app recovery from stopping the rest of
                        // the list; the error is still reported under the Subscription category.
                        try
                        {
                            await TaskHelpers.SafeWhenAll(_paymentService.RunRecovery(product.MobileProductName, CancellationToken.None),
                                                          _ePaymentService?.RunRecovery(product.MobileProductName, CancellationToken.None));
                        }
                        catch (Exception e)
                        {
                            _eventStream.LogFeatureError(GameErrorsEventType.Subscription, "Error on old recovery flow", e);
                            Log.Error($"[Old Flow Recovery] Error when trying to recover: {product.MobileProductName}, exception: {e}.");
                        }
                    }
                }
            }
        }

        public async Task<PurchaseResult> RecoverSubscriptionProductAsync(RecoverablePurchase recoverablePurchase, string tranFunnelId, bool showPurchaseRecoveredPopup, CancellationToken token)
        {
            // Returns null without calling the service, the same value a failure gives, so callers
            // cannot tell the two apart by the result.
            if (!IsSubscriptionProduct(recoverablePurchase))
                return null;

            // Declared outside the try so the catch blocks report whatever was captured; if the
            // call throws before they are set, the failure event carries 0 and an empty id.
            var cost = default(double);
            var transactionId = string.Empty;

            try
            {
                var result = await _paymentFlowService.RecoverPurchaseAsync(recoverablePurchase.MobileProductName, token);
                if (result == null)
                {
                    _eventStream.LogFeatureError(GameErrorsEventType.Subscription, "Null response from payment flow recover purchase", null);
                    return null;
                }

                cost = result.PaymentTransaction?.TransactionDetails?.Cost ?? default;
                // The ?. chain yields null when PaymentTransaction is missing, which ?? turns into
                // an empty string.
                transactionId = result.PaymentTransaction?.TransactionTicket.ToString() ?? string.Empty;

                // Only Acknowledged posts the recovered event and is acknowledged back;
                // AlreadyAcknowledged only logs, and any other state is returned with no event.
                if (result.State == PurchaseState.Acknowledged)
                {
                    _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFlowRecoveredEvent(recoverablePurchase.MobileProductName,
                                                                                                       transactionId,
                                                                                                       cost,
                                                                                                       result.State.ToString(),
                                                                                                       (int)PaymentOptionType.Subscription);
                    if (showPurchaseRecoveredPopup)
                    {
                        // Not awaited, so the method goes on at once; null Bundles gives a null
                        // bundle map.
                        _eventPublisher.SendMessageAsync(new SubscriptionRestoredEvent(result.PaymentTransaction?.Bundles?.ToRewardsBundles()));
                    }

                    // If this call throws, the catch below also posts a failure event after the
                    // recovered event already went out.
                    _paymentFlowService.Acknowledged(result);
                    Log.Info($"[Payment Flow Recovery] Product {recoverablePurchase.MobileProductName} acknowledged.");
                }
                else if (result.State == PurchaseState.AlreadyAcknowledged)
                {
                    Log.Info($"[Payment Flow Recovery] Product {recoverablePurchase.MobileProductName} already acknowledged.");
                }

                return result;
            }
            catch (Psf.PaymentFlow.Exceptions.InvalidProductException ipe)
            {
                // All four catch branches call HandleException the same way; the specific types
                // only sit ahead of the general one.
                HandleException(recoverablePurchase.MobileProductName, cost, transactionId, ipe, tranFunnelId);
            }
            catch (Psf.PaymentFlow.Exceptions.TransactionIncompleteException tie)
            {
                HandleException(recoverablePurchase.MobileProductName, cost, transactionId, tie, tranFunnelId);
            }
            catch (Psf.PaymentFlow.Exceptions.PaymentTransactionFailedException pte)
            {
                HandleException(recoverablePurchase.MobileProductName, cost, transactionId, pte, tranFunnelId);
            }
            catch (Exception e)
            {
                HandleException(recoverablePurchase.MobileProductName, cost, transactionId, e, tranFunnelId);
            }

            return null;
        }

        private bool IsSubscriptionProduct(RecoverablePurchase product)
            => product.ProductType == Psf.PaymentFlow.Models.ProductType.Subscription;

        /// <summary>
        /// Reports one failure three ways: error log, feature error stream, and a payments
        /// recovery-fail event with the short message and full exception text, always tagged as a
        /// subscription option.
        /// </summary>
        private void HandleException(string productName, double cost, string transactionId, Exception flowEx, string tranFunnelId)
        {
            Log.Error($"[Payment Flow Recovery] Error when trying to recover: {productName}, exception: {flowEx}.");
            _eventStream.LogFeatureError(GameErrorsEventType.Subscription, $"Error when trying to recover: {productName} using payment flow", flowEx);
            _esWritersFactory.CreatePaymentsWriter(tranFunnelId).PostPaymentFlowRecoveryFailEvent(productName, transactionId, cost, flowEx.Message, flowEx.ToString(), (int)PaymentOptionType.Subscription);
        }

        public void Dispose()
        {
            _semaphoreSlim.EnterAndDispose();
        }
    }
}
