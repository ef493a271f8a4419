/*
 * Async contract that returns balances for the currency types passed. Because of params, callers
 * may pass a list of values, an array or nothing.
 */
using Slots.Common.API.Model.VirtualCurrency;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract {
  public interface IVirtualCurrencyApi {
    Task<IEnumerable<VirtualBalanceResponse>> GetBalancesAsync(params VirtualCurrencyType[] currencies);
  }
}
