/*
 * Async contract with one call that refreshes a payment page by feature name.
 */
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public interface IDynamicPaymentPageApi
    {
        Task RefreshPageAsync(string featureName);
    }
}
