/*
 * Wraps the internal purchase API and the transaction update API and turns their responses into
 * the service's own result types. Balances are mapped one to one into VirtualCurrencyBalanceInfo,
 * and single and multiple purchases are wrapped in info objects. A transaction update returns an
 * entity that is filled from the response, carries an error code, or is left as created when the
 * response is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Slots.Common.API;
using Slots.Common.API.Abstract;
using Slots.Common.API.Model.VirtualCurrency;
using Slots.Common.Payments.VirtualCurrency;

namespace Slots.Common.Payments.InternalPurchase
{
    /// <summary>
    /// Purchases paid with the game's own (virtual) currencies, at the internal purchase server: the balances, a
    /// purchase of one or several page items, and the update of a transaction that such a purchase created.
    /// </summary>
    public class InternalPurchaseService : IInternalPurchaseService
    {
        private readonly IInternalPurchaseApi _internalPurchaseApi;
        private readonly InternalUpdateTransactionApi _updateTransactionApi;

        public InternalPurchaseService(IInternalPurchaseApi internalPurchaseApi, InternalUpdateTransactionApi updateTransactionApi)
        {
            _internalPurchaseApi = internalPurchaseApi;
            _updateTransactionApi = updateTransactionApi;
        }

        public async Task<IList<VirtualCurrencyBalanceInfo>> GetBalancesAsync(params VirtualCurrencyType[] currencies)
        {
            var response = await _internalPurchaseApi.GetBalancesAsync(currencies);
            // A null response or a null balance list gives an empty list, not null. Balances for
            // two currencies give two entries, in the order the server sent them.
            return (response?.Balances ?? Enumerable.Empty<Slots.Common.API.Model.InternalPurchase.BalanceResponse>())
                .Select(balance => new VirtualCurrencyBalanceInfo(balance.CurrencyId, balance.Balance))
                .ToList();
        }

        public async Task<InternalPurchaseServicePurchaseInfo> PurchaseAsync(long pageAttributeId)
        {
            return new InternalPurchaseServicePurchaseInfo(await _internalPurchaseApi.PurchaseAsync(pageAttributeId));
        }

        public async Task<InternalPurchaseServiceMultiplePurchaseInfo> MultiplePurchaseAsync(long[] pageAttributeIds, int pageId)
        {
            return new InternalPurchaseServiceMultiplePurchaseInfo(await _internalPurchaseApi.MultiplePurchaseAsync(pageAttributeIds, pageId));
        }

        public async Task<TransactionStatusEntity> TransactionUpdate(string transactionTicket)
        {
            var transactionStatusEntity = new TransactionStatusEntity();
            try
            {
                var response = await _updateTransactionApi.TransactionUpdate(transactionTicket);
                // With a null response the new entity is returned as it was created, with no
                // status, ticket or error set here.
                if (response != null)
                {
                    transactionStatusEntity.Status = response.Status;
                    transactionStatusEntity.TransactionTicket = response.TransactionTicket;
                }
            }
            catch (ApiResponseException exception) when (!(exception is BadResponseException))
            {
                // Any ApiResponseException except BadResponseException becomes the entity's Error
                // text. BadResponseException and every other exception propagate to the caller.
                transactionStatusEntity.Error = $"ErrorCode = {exception.ErrorCode}";
            }

            return transactionStatusEntity;
        }
    }
}
