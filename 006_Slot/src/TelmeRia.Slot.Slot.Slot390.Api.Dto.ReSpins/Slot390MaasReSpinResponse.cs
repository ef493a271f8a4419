/*
 * Response of the reSpin route, plus small DTOs for jackpot counters and for green and row
 * multipliers. Besides the usual game field, win, balance and route data, it carries re-spin
 * counters, the respin mode, sticky icons, milestones, wheel prizes and a social jackpot. Several
 * of these reuse DTO types from the Slot336, Slot366, Slot367 and VellaTix namespaces.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.MysteryIconReplacement;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;
using Slot367SocialJackpotDto = TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Slot367SocialJackpotDto;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins.TopWheel;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot390.Api.Dto.ReSpins
{
    public class Slot390MaasReSpinResponse : IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public WinInfo WinInfo { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public WinTypeModel WinType { get; set; }
        public Slot366MaasReSpins ReSpin { get; set; }
        public ProgressStateDto Progressions { get; set; }
        public VellaTixFreeSpinAccumulatedWin AccumulatedWin { get; set; }
        public DefaultReSpinsCounters ReSpins { get; set; }
        public Slot390RespinModeDto RespinMode { get; set; }
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Dictionary<string, Slot390MilestoneBowlProgressionModel> Milestones { get; set; }
        public Slot390JackpotCounters JackpotCounters { get; set; }
        public Slot390GreenMultipliersDto GreenMultipliers { get; set; }
        public Slot390RowMultipliersDto RowMultipliers { get; set; }
        public SlotMysteryIconReplacementDto MysteryIcon { get; set; }
        public Slot367SocialJackpotDto SocialJackpot { get; set; }
        public Slot390WheelPrizesDto WheelPrizes { get; set; }
        public Slot390WheelPrizeWonDto WheelPrizeWon { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
    }

    /// <summary>
    /// Wrapper so the counters arrive as an object with a JackpotCounters list; each entry pairs a
    /// string position with an integer counter.
    /// </summary>
    public class Slot390JackpotCounters
    {
        public List<Slot390JackpotCounter> JackpotCounters { get; set; }
    }
    public class Slot390JackpotCounter
    {
        public string Position { get; set; }
        public int Counter { get; set; }
    }

    /// <summary>
    /// Green multiplier entries carry both a string position and a row number alongside the
    /// multiplier.
    /// </summary>
    public class Slot390GreenMultipliersDto
    {
        public List<Slot390GreenMultiplierDto> GreenMultipliers { get; set; }
    }
    public class Slot390GreenMultiplierDto
    {
        public string Position { get; set; }
        public int Multiplier { get; set; }
        public int Row { get; set; }
    }
    
    /// <summary>
    /// Row multipliers are keyed by row number only, with no position.
    /// </summary>
    public class Slot390RowMultipliersDto
    {
        public List<Slot390RowMultiplierDto> RowMultipliers { get; set; }
    }
    public class Slot390RowMultiplierDto
    {
        public int Row { get; set; }
        public int Multiplier { get; set; }
    }
}
