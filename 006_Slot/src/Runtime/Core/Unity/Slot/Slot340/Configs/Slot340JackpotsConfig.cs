/*
 * Default jackpot settings: the jackpot cash icon ids 32 to 36, which of them (35 and 36) are
 * social jackpots, and the state name each jackpot icon maps to.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot340.Configs
{
    public class Slot340JackpotsConfig
    {
        public List<int> SocialJackpotsIds { get; set; } = new List<int> { 35, 36 };
        public List<int> JackpotCashIconIds { get; set; } = new List<int> { 32, 33, 34, 35, 36 };
        public Dictionary<int, string> IconToStateMapping { get; set; } = new Dictionary<int, string>
        {
            { 32, "mini" },
            { 33, "minor" },
            { 34, "major" },
            { 35, "mega" },
            { 36, "super" }
        };
    }
}
