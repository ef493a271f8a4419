/*
 * Locations of special palace items, each pairing an item id with a room id.
 */
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceSpecialItemsLocationDto
    {
        /// <summary>
        /// The generic list is fully qualified here instead of being imported with a using
        /// directive.
        /// </summary>
        public System.Collections.Generic.IList<PalaceSpecialItemLocationDto> SpecialItemsLocations { get; set; }
    }

    public class PalaceSpecialItemLocationDto
    {
        public int Id { get; set; }
        public int RoomId { get; set; }
    }
}
