/*
 * Input of the selectFreeSpinMode route: the request GUID plus the chosen mode string, forwarded
 * as choice.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins
{
    public class Slot384FreeSpinSelectionRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }

        public string choice { get; set; }
    }
}
