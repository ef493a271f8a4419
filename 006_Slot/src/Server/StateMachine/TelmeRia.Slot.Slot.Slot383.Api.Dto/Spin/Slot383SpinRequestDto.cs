/*
 * Spin request body: the bet to spin with, plus the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot383.Api.Dto.Spin
{
    public class Slot383SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set;  }
    }
}
