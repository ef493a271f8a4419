/*
 * Declares asynchronous calls to read the deposit box and to break it; both return a
 * DepositBoxResponse.
 */
using Slots.Common.API.Model.DepositBox;
using System.Threading.Tasks;
namespace Slots.Common.API
{
    public interface IDepositBoxApi
    {
        Task<DepositBoxResponse> GetDepositBoxAsync();
        Task<DepositBoxResponse> BreakDepositBoxAsync();
    }
}
