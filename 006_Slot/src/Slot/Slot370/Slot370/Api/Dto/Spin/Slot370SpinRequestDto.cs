/*
 * Request body for the spin route: the bet as a long plus a request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.Spin
{
    public class Slot370SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }

        public string RequestGuid { get; set; }
    }
}
