/*
 * Holds a list of spins plus a double extension reward. Each spin lists its symbol ids, a double
 * reward, a combination type and a golden flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Collectibles
{
    public class AwmSpinResponse
    {
        public List<Spin> Spins { get; set; }
        public double ExtensionReward { get; set; }
    }

    public class Spin
    {
        public List<int> Symbols { get; set; }
        public double Reward { get; set; }
        public int CombinationType { get; set; }
        public bool Golden { get; set; }
    }
}
