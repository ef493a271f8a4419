/*
 * Result of one pick bonus play, returned by PlayPickBonusAsync from the playBonusGame endpoint.
 * It carries the selection just made, the items still unpicked, grid reward updates, bowl
 * milestone progress and the full pick bonus state. Route, win info and type, balance and
 * accumulated win come alongside, and the next and finished SKU reward data back its
 * IFreeSpinsSkuDataResponse implementation.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto;
using TelmeRia.Slot.Slot.Slot384.Api.Dto.Spin;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
    public class Slot384PickBonusResponse :
        IFreeSpinsSkuDataResponse
    {
        public Slot384PickBonusSelectionDto PickBonusSelection { get; set; }

        public List<Slot384PickItem> PickBonusUnpickedItems { get; set; }

        public NextRouteModel Route { get; set; }

        public WinInfo WinInfo { get; set; }

        public MaasUserStatus UserBalance { get; set; }

        public WinTypeModel WinType { get; set; }

        public Slot336AccumulatedWin AccumulatedWin { get; set; }

        public Slot384PickBonusGridUpdateDto PickBonusGridUpdate { get; set; }

        public Slot384MilestoneModel MilestonesUpdate { get; set; }

        public Slot384PickBonusData PickBonusData { get; set; }

        public SkuRewardData NextSkuReward { get; set; }

        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
