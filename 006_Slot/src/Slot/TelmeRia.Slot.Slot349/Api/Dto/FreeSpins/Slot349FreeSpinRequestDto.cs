/*
 * Request body for the freeSpin route, carrying only the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.FreeSpins
{
    public class Slot349FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
