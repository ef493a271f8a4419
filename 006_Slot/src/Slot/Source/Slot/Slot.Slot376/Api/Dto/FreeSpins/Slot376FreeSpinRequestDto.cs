/*
 * Free-spin request body carrying only the request GUID that IGuidRequestDto requires.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.FreeSpins
{
    public class Slot376FreeSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
}
