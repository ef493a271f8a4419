/*
 * Reply to a free-spin mode selection: the next route and the free spins that choice awarded.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.FreeSpins
{
    public class Slot384MaasSelectFreeSpinModeResponse
    {
        public NextRouteModel Route { get; set; }

        public Slot384FreeSpinSelectionRewardDto FreeSpinSelectionReward { get; set; }
    }
}
