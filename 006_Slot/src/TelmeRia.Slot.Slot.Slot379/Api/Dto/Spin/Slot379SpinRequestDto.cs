/*
 * Request DTO for the spin route: bet value plus request GUID, both set for that route.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin
{
    public class Slot379SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
