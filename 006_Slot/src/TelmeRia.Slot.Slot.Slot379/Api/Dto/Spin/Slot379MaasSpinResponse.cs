/*
 * Response payload for a paid spin. It carries the resulting game field, win info, combinations
 * and win type, the next route, the bet and average bet, the updated user balance and any free
 * spins awarded. It shares the bet, shape-guaranteed, icon-replacement and watermark types with
 * the free-spin and start-game responses, so a change to one of those types affects every response
 * that uses it.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.FreeSpins;
using TelmeRia.Slot.Slot.Slot379.Api.Dto.SocialJackpot;
using TelmeRia.Slot.Slot.Slot379.Model;

namespace TelmeRia.Slot.Slot.Slot379.Api.Dto.Spin
{
    public class Slot379MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        
        public GameField GameField { get; set; }
        
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        
        public Combinations Combinations { get; set; }
        
        public WinTypeModel WinType { get; set; }
        
        public NextRouteModel Route { get; set; }
        
        public Slot379FreeSpinBetDto Bet { get; set; }
        
        /// <summary>
        /// Stored as a long, while Bet below is a separate object with its own value and mode.
        /// </summary>
        public long AverageBet { get; set; }
        
        public MaasUserStatus UserBalance { get; set; }
        
        public FreeSpinsDto FreeSpins { get; set; }

        /// <summary>
        /// Same type that the start-game response uses under the same property name.
        /// </summary>
        public Slot379MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
        
        public Slot379ShapeGuaranteedDto ShapeGuaranteed { get; set; }
        
        public Slot379WatermarksModel Watermarks { get; set; }
        
    }
}
