/*
 * Maps a JSON reply whose keys carry a "p_" prefix onto readable long properties: user id, package
 * type id, ticket quantity and total amount.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Bonus.NewBonusDto
{
    public class CollectTicketsBonusResponseDto
    {
        [JsonProperty("p_user_id")]
        public long UserId { get; set; }

        [JsonProperty("p_package_type_id")]
        public long PackageTypeId { get; set; }

        [JsonProperty("p_ticket_qtty")]
        public long TicketQuantity { get; set; }

        [JsonProperty("p_total_amount")]
        public long TotalAmount { get; set; }
    }
}
