/*
 * Reads virtual currency balances. The params array lets callers pass any number of currency
 * types, and the task yields a list of balance infos.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Model.VirtualCurrency;

namespace Slots.Common.Payments.VirtualCurrency
{
    public interface IVirtualCurrencyService
    {
        /// <summary>
        /// Gets balances for currencies defined.
        /// </summary>
        Task<IList<VirtualCurrencyBalanceInfo>> GetBalancesAsync(params VirtualCurrencyType[] currencies);
    }
}
