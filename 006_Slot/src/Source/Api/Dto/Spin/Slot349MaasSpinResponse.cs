/*
 * Deserialized result of Slot349MaasApi.SpinAsync, grouping the spin outcome (field, wins,
 * combinations, win type, next route), bet and balance, free spins, bottle progressions, and the
 * respin mode, respin state and jackpot respin prizes. None of its properties carries a
 * JsonProperty name, so matching them to the server's keys depends on the deserializer's naming
 * rules.
 */
using TelmeRia.Shared.Maas.Api.Dto;
using TelmeRia.Shared.Maas.Api.Dto.FreeSpin;
using TelmeRia.Shared.Maas.Api.Dto.UserStatus;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.ReSpin;

namespace TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin
{
    public class Slot349MaasSpinResponse
    {
        public WinInfo WinInfo { get; set; }
        public GameField GameField { get; set; }
        public VellaTixFreeSpinWon FreeSpinWon { get; set; }
        public Combinations Combinations { get; set; }
        public WinTypeModel WinType { get; set; }
        public NextRouteModel Route { get; set; }
        public Slot349ScatsProgression Progressions { get; set; }
        
        public long Bet { get; set; }
        public long AverageBet { get; set; }
        public MaasUserStatus UserBalance { get; set; }
        public FreeSpinsDto FreeSpins { get; set; }

        public Slot349RespinMode ReSpinMode { get; set; }
        public Slot349MaasReSpins ReSpins { get; set; }
        public Slot349JackPotReSpinPrizes JackPotReSpinPrizes { get; set; }

    }
}
