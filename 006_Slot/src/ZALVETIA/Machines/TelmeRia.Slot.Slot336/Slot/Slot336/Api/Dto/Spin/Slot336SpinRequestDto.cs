/*
 * Request fields for a paid spin: the bet as a long, plus the request GUID and the request time.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Common;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin
{
    public class Slot336SpinRequestDto : IGuidRequestDto, ITrackableRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
        public string RequestTime { get; set; }
    }
}
