/*
 * Pick bonus request DTO carrying the request GUID and the chosen pick, read by the route
 * registration as dto.pick.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot377.Api.Dto.PickBonus
{
    public class Slot377PickBonusRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
        public string pick { get; set; }
    }
}
