/*
 * Holds this slot's jackpot settings: a map from jackpot index 0–3 to a jackpot id 13–16, and a
 * map from that id to one of four named jackpots, plus two timing values.
 */
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Slot.SlotCommon.Slot125.Config;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot286.Jackpot
{
    public class Slot286JackpotConfig : IJackpotConfig, IJackpotMappingConfig
    {
       public int JackpotCountingDelta { get; set; } = 300;
         /// <summary>
         /// Each value here must be a key of JackpotIndexNames for the chain to resolve; for
         /// example, index 2 gives id 15, which gives Jackpot3.
         /// </summary>
         public IDictionary<int, int> JackpotProgressiveIds { get; set; } = new Dictionary<int, int>
        {
            {0, 13},
            {1, 14},
            {2, 15},
            {3, 16},
        };

        public int JackpotShiftDuration { get; set; } = 100;

        /// <summary>
        /// These ids match the TypeToIdMapping registered in Slot286JackpotModule.
        /// </summary>
        public IDictionary<int, NamedJackpot> JackpotIndexNames { get; set; } = new Dictionary<int, NamedJackpot>
        {
            {13, NamedJackpot.Jackpot1},
            {14, NamedJackpot.Jackpot2},
            {15, NamedJackpot.Jackpot3},
            {16, NamedJackpot.Jackpot4},
        };
    }
}
