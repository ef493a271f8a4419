/*
 * Update request carrying only a transaction ticket string.
 */
namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseServiceUpdateRequest
    {
        public string transactionTicket;
    }
}
