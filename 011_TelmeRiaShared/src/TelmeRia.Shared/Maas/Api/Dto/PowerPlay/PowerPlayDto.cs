using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Dto.PowerPlay
{
    // The power play (power spins) state: its bets and how full its reward meter is.
    public class PowerPlayDto
    {
        public List<long> Bets { get; set; } = new List<long>();
        public double CurrentLiquidPercent { get; set; }
    }
}
