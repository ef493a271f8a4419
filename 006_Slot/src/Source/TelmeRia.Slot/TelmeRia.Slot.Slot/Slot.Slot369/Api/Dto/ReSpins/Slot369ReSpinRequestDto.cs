/*
 * Re-spin request body holding only the GUID passed to ReSpinAsync.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins
{
    public class Slot369ReSpinRequestDto : IGuidRequestDto
    {
#nullable disable
        public string RequestGuid { get; set; }
#nullable restore
    }
}
