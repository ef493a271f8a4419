/*
 * Describes the data returned by a Slot367 respin call and the request that starts one. The
 * response implements the shared free-spin container interfaces, so it can pass through code that
 * handles free-spin and SKU data generically. It also carries the respin state: per-counter
 * progress, win totals, new sticky icons, scatter icon values grouped under string keys, the
 * active respin mode, social jackpot wins and icon boost data.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Features.FsSku;
using TelmeRia.Shared.Maas.Features.SkuReward;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot354.Api.Dto;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin.Boost;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin
{
    public class Slot367MaasReSpinResponse :
        IFreeSpinInfoContainableResponse,
        IFreeSpinsSkuDataResponse
    {
        public GameField GameField { get; set; }
        public WinInfo WinInfo { get; set; }
        public NextRouteModel Route { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        /// <summary>
        /// Unlike the spin and start-game responses, which use the shared MaasUserStatus, this
        /// balance uses the slot-specific Slot367MaasUserStatus type.
        /// </summary>
        public Slot367MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public SkuRewardData NextSkuReward { get; set; }
        public SkuRewardData FinishedSkuReward { get; set; }
        public Slot367AccumulatedWin AccumulatedWin { get; set; }
        public Slot367ReSpins ReSpins { get; set; }
        public Slot367ReSpinWinSum ReSpinWinSum { get; set; }
        /// <summary>
        /// Reuses the sticky-icon DTO of Slot336 rather than a Slot367-specific type.
        /// </summary>
        public Slot336ReSpinNewStickyIconsDto NewStickyIcons { get; set; }
        public Slot367ScatIconsDto ScatIcons { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot367RespinModeDto RespinMode { get; set; }
        public Slot367SocialJackpotDto SocialJackpot { get; set; }
        public Slot367IconBoostUpgradesDto BoostUpgrades { get; set; }
        public Slot367BoostIconsDto Boost { get; set; }
    }
    
    /// <summary>
    /// One respin counter, identified by Id, with its current and total amounts.
    /// </summary>
    public class Slot367RespinCounter
    {
        public int Id { get; set; }
        public int CurrentAmount { get; set; }
        public int TotalAmount { get; set; }
    }
    
    /// <summary>
    /// Carries only the request GUID, since a respin takes no bet of its own.
    /// </summary>
    public class Slot367ReSpinRequestDto : IGuidRequestDto
    {
        public string RequestGuid { get; set; }
    }
    
    public class Slot367ReSpins
    {
        public System.Collections.Generic.List<Slot367RespinCounter> Counters { get; set; }
    }
    
    public class Slot367ScatIconsDto
    {
        /// <summary>
        /// Each string key maps to a list of named integer values, and one key may hold several
        /// entries.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Slot367ScatterIconValueDto>> Icons { get; set; }
    }
    
    public class Slot367ScatterIconDto
    {
        /// <summary>
        /// Has the same shape as Slot367ScatIconsDto, but names the dictionary ValuesByPositions.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<Slot367ScatterIconValueDto>> ValuesByPositions { get; set; }
    }
    
    public class Slot367ScatterIconValueDto
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
