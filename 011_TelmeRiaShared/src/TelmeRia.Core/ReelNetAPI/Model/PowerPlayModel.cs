using System.Collections.Generic;

namespace TelmeRia.Core.ReelNetAPI.Model
{
    /// <summary>The power play of a spin: the bets it offers and how full its meter is.</summary>
    public class PowerPlayModel
    {
        public List<long> Bets { get; set; } = new List<long>();
        public double CurrentLiquidPercent { get; set; }
    }
}
