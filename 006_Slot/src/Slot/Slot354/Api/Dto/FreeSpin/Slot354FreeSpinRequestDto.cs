/*
 * Carries only the request GUID needed to ask for a free spin.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.FreeSpins
{
    public class Slot354FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
