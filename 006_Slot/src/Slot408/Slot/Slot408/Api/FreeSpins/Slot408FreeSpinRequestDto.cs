/*
 * Carries only the request GUID, which is all the freeSpin handler passes to the service.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot408.Api.Dto.FreeSpins
{
    public class Slot408FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
