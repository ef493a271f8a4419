/*
 * Wraps the list of jackpot results under RewardData, as sent in the re-spin reply.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot
{
    [UsedImplicitly]
    public class Slot336JackpotsData
    {
        public List<Slot336JackpotData> RewardData { get; set; }
    }
}
