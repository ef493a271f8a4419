/*
 * Spin request body; Slot376MaasRequestDtoConfiguration fills SpinBet from the feature manager and
 * sets the GUID automatically.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot376.Api.Dto.Spin
{
    public class Slot376SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
