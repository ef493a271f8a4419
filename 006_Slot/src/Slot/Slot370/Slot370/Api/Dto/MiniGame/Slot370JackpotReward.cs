/*
 * Holds a jackpot amount and a list of such rewards, read through the minigame response's
 * Jackpots.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot370.Api.Dto.MiniGame
{
    public class Slot370JackpotReward
    {
        public long Amount { get; set; }
    }
    
    public class Slot370JackpotRewardData
    {
        public List<Slot370JackpotReward> RewardData { get; set; }
    }
}
