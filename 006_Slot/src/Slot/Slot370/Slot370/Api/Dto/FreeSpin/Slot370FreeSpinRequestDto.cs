/*
 * Request body for the freeSpin route, carrying only a request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.FreeSpin
{
    public class Slot370FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
