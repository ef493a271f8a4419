/*
 * Purchase request whose page attribute, transaction source type and page option ids all travel as
 * strings.
 */
namespace Slots.Common.API.Model.InternalPurchase
{
    public class InternalPurchaseServicePurchaseRequest
    {
        public string page_attribute_id;
        public string transaction_source_type_id;
        public string pageOptionId;
    }
}
