/*
 * Free-spin request body; the request GUID is its only data.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.FreeSpins
{
    public class Slot377FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
