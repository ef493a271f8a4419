/*
 * Request DTO for the freeSpin route, holding just the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins
{
    public class Slot379FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
