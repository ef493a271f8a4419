/*
 * A request pairing a long transaction id with the chosen card id; the lowercase property names
 * are kept as they stand.
 */
namespace Slots.Common.API.Model.Collectibles
{
    public class AwmSelectedItemRequest
    {
        public long transactionId { get; set; }
        
        public int cardId { get; set; }
    }
}
