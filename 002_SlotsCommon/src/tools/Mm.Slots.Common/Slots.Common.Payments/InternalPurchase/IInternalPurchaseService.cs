/*
 * Internal purchase operations, all asynchronous. They read virtual currency balances for the
 * given currency types, buy one page attribute by id, and fetch a transaction's status by its
 * ticket string. A further call buys several page attribute ids from a single page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.VirtualCurrency;
using Slots.Common.Payments.VirtualCurrency;

namespace Slots.Common.Payments.InternalPurchase
{
    public interface IInternalPurchaseService
    {
        Task<IList<VirtualCurrencyBalanceInfo>> GetBalancesAsync(params VirtualCurrencyType[] currencies);
        Task<InternalPurchaseServicePurchaseInfo> PurchaseAsync(long pageAttributeId);
        Task<TransactionStatusEntity> TransactionUpdate(string transactionTicket);
        Task<InternalPurchaseServiceMultiplePurchaseInfo> MultiplePurchaseAsync(long[] pageAttributeIds, int pageId);
    }
}
