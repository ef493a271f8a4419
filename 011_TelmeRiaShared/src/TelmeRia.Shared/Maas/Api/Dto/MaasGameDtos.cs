using System.Collections.Generic;
using Slots.Common.API.Model.SmartBet;

namespace TelmeRia.Shared.Maas.Api.Dto
{
    // The reels' icons by position key "pos_reel_line".
    public class GameField
    {
        public Dictionary<string, int> Reels { get; set; } = new Dictionary<string, int>();
    }

    // The route the server wants the next request sent to.
    public class NextRouteModel
    {
        public string Next { get; set; }
    }

    // The bets the machine offers, keyed by bet value, with the last played bet and the dynamic max bet.
    public class MaasBetDto
    {
        public Dictionary<string, EligibilityBet> Bets { get; set; } = new Dictionary<string, EligibilityBet>();
        public long LastBet { get; set; }
        public bool HigherMaxBet { get; set; }
        public long OriginalMaxBet { get; set; }

        public MaasBetDto()
        {
        }

        public MaasBetDto(Dictionary<string, EligibilityBet> bets, long lastBet, bool higherMaxBet, long originalMaxBet)
        {
            Bets = bets;
            LastBet = lastBet;
            HigherMaxBet = higherMaxBet;
            OriginalMaxBet = originalMaxBet;
        }
    }

    // The spin's winning combinations; ReelCount is set by the caller from the view reels.
    public class Combinations
    {
        public int ReelCount { get; set; }
        public List<CombinationDto> Items { get; set; } = new List<CombinationDto>();
    }

    public class CombinationDto
    {
        public int LineIndex { get; set; }
        public List<string> Positions { get; set; } = new List<string>();
        public long Win { get; set; }
        public bool IsScatter { get; set; }
        public int FreeSpins { get; set; }
    }
}
