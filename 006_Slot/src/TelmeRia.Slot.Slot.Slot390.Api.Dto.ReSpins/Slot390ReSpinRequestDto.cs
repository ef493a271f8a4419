/*
 * Request body for reSpin, carrying only the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins
{
    public class Slot390ReSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
