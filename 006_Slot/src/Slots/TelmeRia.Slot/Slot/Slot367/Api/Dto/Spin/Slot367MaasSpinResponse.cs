/*
 * Describes the Slot367 base-spin response and spin request, plus the social jackpot types. The
 * spin response carries the respin counters, scatter icons and respin mode, so a base spin can
 * already report that respins begin.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot367.Api.Dto.Spin
{
    public class Slot367MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        /// <summary>
        /// Uses the free-spin-won type from the VellaTix slot.
        /// </summary>
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public Slot367ReSpins ReSpins { get; set; }
        public Slot367ScatIconsDto ScatIcons { get; set; }
        public Slot367RespinModeDto RespinMode { get; set; }
    }
    
    /// <summary>
    /// Wraps a list of social jackpots, each with its identifier and the amount won from it.
    /// </summary>
    public class Slot367SocialJackpotDto
    {
        public List<Slot367SocialJackpots> SocialJackpots { get; set; }
    }

    public class Slot367SocialJackpots
    {
        public string JackpotId { get; set; }
        public long JackpotWin { get; set; }
    }
    
    /// <summary>
    /// Sends the spin bet as a long together with the request GUID.
    /// </summary>
    public class Slot367SpinRequestDto : IGuidRequestDto
    {
        public long SpinBet { get; set; }
        public string RequestGuid { get; set; }
    }
}
