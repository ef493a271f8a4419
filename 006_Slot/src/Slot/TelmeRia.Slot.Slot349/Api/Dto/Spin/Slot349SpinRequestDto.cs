/*
 * Request body for the spin route: bet amount plus request GUID, both set by the DTO configuration
 * for "spin".
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
