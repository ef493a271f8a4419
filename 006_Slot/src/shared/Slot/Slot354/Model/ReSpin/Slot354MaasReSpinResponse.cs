/*
 * Shapes the respin reply: field, balance, win info and type, free spin state, route and
 * combinations. It then adds respin counters, accumulated win, sticky icons, locked zones, wheel
 * prizes, the social jackpot, the respin win sum and SKU rewards.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto;
using TelmeRia.Slot.Slot.Slot354.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot354.Model.ReSpin
{
    public class Slot354MaasReSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        /// <summary>
        /// Slot354MaasUserStatus carries only BalanceInCoins, unlike the MaasUserStatus used by the
        /// spin and free spin responses.
        /// </summary>
        public Slot354MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }

        //ReSpins
        public Slot354ReSpins ReSpins { get; set; }
        public Slot354AccumulatedWin AccumulatedWin { get; set; }
        /// <summary>
        /// Uses the sticky icon DTO from Slot336, not the Slot354NewStickyIconsDto used in start
        /// game.
        /// </summary>
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Slot354RespinLockedZones LockedZones { get; set; }
        public Slot354ScatWheelPrizesDto ScatWheelPrizes { get; set; }

        //JACKPOTS
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        
        public Slot354ReSpinWinSum ReSpinWinSum { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
