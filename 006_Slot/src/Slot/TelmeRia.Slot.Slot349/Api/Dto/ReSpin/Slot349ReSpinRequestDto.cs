/*
 * Request body for the reSpin route, carrying only the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin
{
    public class Slot349ReSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
