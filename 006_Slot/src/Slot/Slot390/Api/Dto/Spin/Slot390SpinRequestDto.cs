/*
 * Spin request body that pairs the GUID required by IGuidRequestDto with a bet amount.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin
{
    public class Slot390SpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
        public long SpinBet { get; set; }
    }
}
