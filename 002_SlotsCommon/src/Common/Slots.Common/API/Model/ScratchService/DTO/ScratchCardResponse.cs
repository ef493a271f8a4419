/*
 * Holds one scratch card as received: a per-user card Guid, asset key, source and type strings,
 * the jackpot amount and threshold, the counts of reward and multiplier picks, and the
 * auto-scratch time.
 */
using Newtonsoft.Json;
using System;

namespace Slots.Common.API.Model.ScratchService.DTO
{
    public class ScratchCardResponse
    {
        public Guid UserCardId { get; set; }
        public string AssetKey { get; set; }
        public string Source { get; set; }
        public string CardType { get; set; }
        public long JackpotAmount { get; set; }
        public long JackpotThreshold { get; set; }
        public int RewardPicksNumber { get; set; }
        public int MultiplierPicksNumber { get; set; }
        public int AutoScratchTime { get; set; }
    }
}
