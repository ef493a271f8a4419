/*
 * Bundles a list of JackpotItemMessage entries with a separate list of MultiplierItem entries.
 */
using System;
using System.Collections.Generic;

namespace Slots.Common.API.Model.Machine.Jackpot
{
    [Serializable]
    public class JackpotMessage
    {
        public IList<JackpotItemMessage> Jackpots { get; set; }
        public IList<MultiplierItem> Multipliers { get; set; }
    }
}
