/*
 * Holds the bet as a long and the request GUID that the spin route forwards to the service.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
