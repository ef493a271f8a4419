/*
 * Request body for the freeSpin route, carrying only the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.FreeSpin
{
    public class Slot390FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
