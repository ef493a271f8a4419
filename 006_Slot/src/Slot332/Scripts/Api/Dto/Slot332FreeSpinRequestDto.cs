/*
 * Request body for the "freeSpin" route, carrying only the per-request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot332.Api.Dto
{
    public class Slot332FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
