/*
 * Spin request DTO: the bet amount as a long, plus the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.Spin
{
    public class Slot377SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
