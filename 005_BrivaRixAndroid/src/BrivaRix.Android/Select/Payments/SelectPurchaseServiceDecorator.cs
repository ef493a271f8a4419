/*
 * Wraps PrasPurchaseService, forwarding every call and event to it and adding authorization around
 * purchases. Before each purchase it fetches a session token from the payment server API, stores
 * it in the token repository that SelectExtraProvider exposes for buy extras, and authorizes the
 * inner service with it. It also listens on the event aggregator from construction until Dispose.
 * Whenever the authentication state changes to anything but NotAuthenticated, it re-authorizes the
 * inner service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using InAppPurchases;
using InAppPurchases.Pras;

using Slots.Common;
using Slots.Common.API;
using Slots.Common.Authentication.Flow;
using Slots.Common.Events;

namespace ZALVETIA.Android.Select.Payments
{
    public class SelectPurchaseServiceDecorator : IPurchaseService<PrasPurchase>, IListener<AuthenticationStateChangedEvent>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(SelectPurchaseServiceDecorator));

        private readonly PrasPurchaseService _innerService;
        private readonly ISelectAccessTokenRepository _accessTokenRepository;
        private readonly IPaymentServiceApi _api;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Subscriptions are stored on the inner service, so handlers added here or directly on it
        /// receive the same events.
        /// </summary>
        public event Action<PrasPurchase> PurchaseRestored
        {
            add { _innerService.PurchaseRestored += value; }
            remove { _innerService.PurchaseRestored -= value; }
        }

        public event Action<string> PurchaseRequested
        {
            add { _innerService.PurchaseRequested += value; }
            remove { _innerService.PurchaseRequested -= value; }
        }

        public SelectPurchaseServiceDecorator(PrasPurchaseService innerService, ISelectAccessTokenRepository accessTokenRepository, IPaymentServiceApi api, IEventAggregator eventAggregator)
        {
            _innerService = innerService;
            _accessTokenRepository = accessTokenRepository;
            _api = api;
            _eventAggregator = eventAggregator;
            // Registering in the constructor means Handle may run as soon as the aggregator
            // publishes; only Dispose removes the registration.
            _eventAggregator.AddListener(this);
        }

        public PurchaseType PurchaseType => _innerService.PurchaseType;

        public bool CanMakePayments => _innerService.CanMakePayments;

        public Task<bool> Initialize()
        {
            return _innerService.Initialize();
        }

        public async Task<PrasPurchase> Purchase(string productName)
        {
            // With throwException true, a failed fetch becomes AuthenticationTokenException and
            // nothing reaches the inner service.
            var tokenResponse = await GetAccessTokenAsync(throwException: true);

            // Stored before buying: the buy extras bundle is filled from this token, and the inner
            // service is authorized with the same one.
            _accessTokenRepository.SetAccessToken(tokenResponse.authToken);
            await _innerService.AuthorizeAsync(tokenResponse.authToken);

            return await _innerService.Purchase(productName);
        }

        public Task<bool> IsUnfulfilled(string productName)
        {
            return _innerService.IsUnfulfilled(productName);
        }

        public Task<bool> Fulfill(PrasPurchase purchase)
        {
            return _innerService.Fulfill(purchase);
        }

        public Task<List<PrasPurchase>> GetPurchases(SkuType skuType = SkuType.Unknown)
        {
            return _innerService.GetPurchases(skuType);
        }

        public Task<bool> IsAvailable(string productName)
        {
            return _innerService.IsAvailable(productName);
        }

        public Task<PrasPurchase> ProcessPendingPurchase(string productName)
        {
            return _innerService.ProcessPendingPurchase(productName);
        }

        public IEnumerable<string> GetPendingPurchases()
        {
            return _innerService.GetPendingPurchases();
        }

        /// <summary>
        /// Returns the session token response; on failure it either rethrows the error wrapped or,
        /// by default, logs it and returns null.
        /// </summary>
        private async Task<SessionTokenResponse> GetAccessTokenAsync(bool throwException = false)
        {
            try
            {
                return await _api.GetSessionToken();
            }
            catch (Exception ex)
            {
                if (throwException)
                {
                    throw new AuthenticationTokenException(ex);
                }

                Log.Error("GetSessionToken failed.", ex);
            }

            return null;
        }

        public Task OpenPaymentSettings()
        {
            return _innerService.OpenPaymentSettings();
        }

        public async void Handle(AuthenticationStateChangedEvent message)
        {
            // Any other state fetches a fresh token; a failed fetch is logged and yields null, so
            // AuthorizeAsync is not called.
            if (message.AuthenticationState == AuthenticationState.NotAuthenticated)
                return;

            var tokenResponse = await GetAccessTokenAsync();

            if (tokenResponse != null)
            {
                await _innerService.AuthorizeAsync(tokenResponse.authToken);
            }
        }

        public void Dispose()
        {
            // Only detaches the listener; the inner service is not disposed here.
            _eventAggregator.RemoveListener(this);
        }
    }
}
