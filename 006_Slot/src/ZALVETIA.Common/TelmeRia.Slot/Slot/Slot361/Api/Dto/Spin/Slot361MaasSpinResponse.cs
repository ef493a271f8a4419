/*
 * Carries the spin reply: win info, game field, combinations, win type, the next route, balance
 * and free-spin data, plus the Slot361 extras (mystery replacements, chest progressions, coin
 * toss, anticipation and social jackpot). Unlike the free-spin reply, it includes the bet and the
 * average bet and has no SKU reward fields.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin
{
    public class Slot361MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        /// <summary>
        /// Bet and AverageBet are long integers, so the amounts are whole numbers.
        /// </summary>
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public Slot361MysteryFakeReelsReplacementDto MysteryReplacements { get; set; }
        public Slot361ChestSpinProgressionDto Progressions { get; set; }
        public Slot361CoinTossDto CoinToss { get; set; }
        public Slot361NudgeAnticipationDto Anticipation { get; set; }
        public Slot361SocialJackpotDto SocialJackpot { get; set; }
    }
}
