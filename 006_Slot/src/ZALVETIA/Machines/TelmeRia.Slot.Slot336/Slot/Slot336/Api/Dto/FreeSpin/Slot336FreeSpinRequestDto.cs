/*
 * Request fields for a free spin: a request GUID and a request time, exposed through the GUID and
 * trackable interfaces.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Common;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin
{
    public class Slot336FreeSpinRequestDto : IGuidRequestDto, ITrackableRequestDto
    {
        public string RequestGuid { get; set; }
        public string RequestTime { get; set; }
    }
}
