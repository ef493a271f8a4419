/*
 * Holds only the request GUID that the free-spin route forwards to the service.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins
{
    public class Slot361FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
