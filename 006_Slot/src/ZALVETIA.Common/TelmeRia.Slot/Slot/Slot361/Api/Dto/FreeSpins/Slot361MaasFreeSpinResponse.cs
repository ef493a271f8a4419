/*
 * Carries the free-spin reply: game field, balance, win info, free-spin counters, the next route,
 * combinations, win type and accumulated win. It also has the same Slot361 extras as the spin
 * reply (mystery replacements, chest progressions, coin toss, anticipation and social jackpot). It
 * differs from the spin reply in three ways: it implements the free-spin SKU and free-spin info
 * interfaces, it adds next and finished SKU reward data, and it has no bet fields.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.FreeSpins
{
    public class Slot361MaasFreeSpinResponse : IFreeSpinsSkuDataResponse, IFreeSpinInfoContainableResponse
    {
        public GameField GameField { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinInfo WinInfo { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public Slot361MysteryFakeReelsReplacementDto MysteryReplacements { get; set; }
        public Slot361ChestSpinProgressionDto Progressions { get; set; }
        public Slot361CoinTossDto CoinToss { get; set; }
        public Slot361NudgeAnticipationDto Anticipation { get; set; }
        public Slot361SocialJackpotDto SocialJackpot { get; set; }
        /// <summary>
        /// Two separate SKU reward slots, one for the next reward and one for the finished reward,
        /// are both typed as SkuRewardData.
        /// </summary>
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }
}
