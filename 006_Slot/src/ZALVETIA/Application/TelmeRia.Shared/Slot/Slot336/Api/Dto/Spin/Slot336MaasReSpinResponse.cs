/*
 * Describes the reply to a re-spin request; Slot336MaasApi.ReSpinAsync names this type as the
 * result of its reSpin POST, and every member is a plain get/set property with no logic. Besides
 * reels, balance, wins and route, it carries re-spin counters, scatter upgrades, new sticky
 * positions, jackpot results and the next and finished SKU rewards. It mixes Slot336 types with
 * types taken from Slot400.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot400.Api.Dto;
using TelmeRia.Slot.Slot.Slot400.Api.Dto.SocialJackpot;
using JetBrains.Annotations;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin
{
    [UsedImplicitly]
    public class Slot336MaasReSpinResponse : IFreeSpinInfoContainableResponse, IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public Slot336MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public Slot336MaasReSpins ReSpin { get; set; }
        public Slot336AccumulatedWin AccumulatedWin { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot336ScatterUpgradeDto ScatUpgrade { get; set; }
        /// <summary>
        /// Two social-jackpot fields sit side by side: this one uses the Slot336 type, while
        /// SocialJackpots below uses the Slot400 type.
        /// </summary>
        public Slot336SocialJackpotData SocialJackpot { get; set; }
        public Slot336JackpotsData Jackpots { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
        public Slot400ReSpinOrigin ReSpinsOrigin { get; set; }
        public Slot400SocialJackpotDto SocialJackpots { get; set; }
    }
}
