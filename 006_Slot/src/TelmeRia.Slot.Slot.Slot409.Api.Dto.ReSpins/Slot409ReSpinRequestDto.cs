/*
 * Request body for the re-spin route, carrying only a request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins {
    public class Slot409ReSpinRequestDto : IGuidRequestDto {
        public string RequestGuid { get; set; }
    }
}
