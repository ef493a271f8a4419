/*
 * Request body for the spin route: bet amount and request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.Spin {
    public class Slot409SpinRequestDto : IGuidRequestDto {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
