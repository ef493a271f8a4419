/*
 * Request bodies that select payment pages by type or by id, singly or in arrays.
 */
namespace Slots.Common.API.Model.Payments
{
    public class GetPaymentPageByTypeRequest
    {
        public int pageTypeId;
    }
    
    public class GetPaymentPageByIdRequest
    {
        public int pageId;
    }
    
    public class GetPaymentPagesByIdsRequest
    {
        public int[] pageIds;
    }

    public class GetPaymentPageBatchByTypeRequest
    {
        public int[] pageTypeIds;
    }

    /// <summary>
    /// Internal to its assembly, with the same single array field as
    /// GetPaymentPageBatchByTypeRequest.
    /// </summary>
    internal class GetPaymentPageByTypeIdRequest
    {
        public int[] pageTypeIds;
    }
}
