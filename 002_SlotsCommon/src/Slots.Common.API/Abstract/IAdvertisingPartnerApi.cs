using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    /// <summary>
    /// Used by an advertising service. A client doesn't use it.
    /// </summary>
    public interface IAdvertisingPartnerApi
    {
        Task CheatConfirmAdvertisingTransactionAsync(string transactionKey);
    }
}
