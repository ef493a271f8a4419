/*
 * Async contract with two parameterless reads for cashback: its status and its balance.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.Cashback;

namespace Slots.Common.API.Abstract
{
    public interface ICashbackApi
    {
        Task<CashbackStatusResponse> GetCashbackStatusAsync();

        Task<CashbackBalanceResponse> GetCashbackBalanceAsync();
    }
}
