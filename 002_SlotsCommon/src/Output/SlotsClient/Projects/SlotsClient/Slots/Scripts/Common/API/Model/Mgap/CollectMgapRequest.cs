/*
 * Request body naming one transaction id to collect.
 */
namespace Slots.Common.API.Model.Mgap
{
    public class CollectMgapRequest
    {
        public long transactionId;
    }
}
