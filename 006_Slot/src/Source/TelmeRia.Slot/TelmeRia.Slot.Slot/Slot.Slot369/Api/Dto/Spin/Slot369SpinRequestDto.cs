/*
 * Spin request body; the configuration forwards SpinBet and RequestGuid to SpinAsync.
 */
#nullable disable
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.Spin
{
    public class Slot369SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
