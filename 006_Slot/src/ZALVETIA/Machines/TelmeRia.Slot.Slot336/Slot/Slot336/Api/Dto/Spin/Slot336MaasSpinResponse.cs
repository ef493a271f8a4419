/*
 * Describes the reply to a paid spin, the result type of Slot336MaasApi.SpinAsync. Besides reels,
 * wins, balance and route, it reports the bet and average bet as longs, free-spin and re-spin
 * state, and icon replacements typed with a Slot379 DTO.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using JetBrains.Annotations;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot379.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin
{
    [UsedImplicitly]
    public class Slot336MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public Slot336MaasUserStatus UserBalance { get; set; }
        /// <summary>
        /// Free spins use Slot336MaasFreeSpins here, while the start-game and re-spin replies use
        /// the shared FreeSpinsDto.
        /// </summary>
        public Slot336MaasFreeSpins FreeSpins { get; set; }
        public Slot336MaasReSpins ReSpin { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public ProgressUpdateDto Progressions { get; set; }
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public Slot379MysteryFakeReelsReplacementDto ReplaceIconsByPositions { get; set; }
    }
}
