/*
 * Request body for the free-spin route, carrying only a request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.FreeSpin
{
    public class Slot409FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
