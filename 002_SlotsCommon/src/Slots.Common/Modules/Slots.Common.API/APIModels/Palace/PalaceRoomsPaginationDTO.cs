/*
 * Paged room results that reuse the room configuration type.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Slots.Common.API.Model.Palace
{
    public class PalaceRoomsPaginationDTO
    {
        /// <summary>
        /// A public field, not a property, unlike most members of these models.
        /// </summary>
        public IList<PalaceSectionConfigurationDTO> Results;
    }
}
