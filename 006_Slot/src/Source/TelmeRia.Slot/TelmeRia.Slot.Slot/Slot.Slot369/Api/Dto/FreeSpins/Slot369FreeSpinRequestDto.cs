/*
 * Free-spin request body; only the request GUID, which the configuration passes to FreeSpinAsync.
 */
#nullable disable
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.FreeSpins
{
    public class Slot369FreeSpinRequestDto : IGuidRequestDto
    {
#nullable disable
        public string RequestGuid { get; set; }
#nullable restore
    }
}
