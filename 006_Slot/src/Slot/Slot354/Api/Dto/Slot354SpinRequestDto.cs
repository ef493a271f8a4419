/*
 * Carries the spin bet as a long together with the request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot354.Api.Dto.Spin
{
    public class Slot354SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
