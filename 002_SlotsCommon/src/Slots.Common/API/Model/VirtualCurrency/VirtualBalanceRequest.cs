/*
 * Request passing the currency ids as one string.
 */
namespace Slots.Common.API.Model.VirtualCurrency
{
    public class VirtualBalanceRequest
    {
        public string currencyIds;
    }
}
