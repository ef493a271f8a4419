/*
 * Maps each social jackpot's name to a jackpot id and a NamedJackpot type. The ids 3 and 4 are
 * keys in Slot400JackpotPopupTypeMapping, so a name can be resolved to a popup type.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot400.Config
{
    public class Slot400SocialJackpotMappingConfig
    {
        public readonly Dictionary<string, int> SocialJackpotsMapping = new()
        {
            { "Kitten Corner Deluxe Social Jackpot", 3 },
            { "KittenCornerDeluxeBigMeowSocialJackpot", 4 }
        };
        
        public readonly Dictionary<string, NamedJackpot> SocialJackpotsTypeMapping = new()
        {
            { "Kitten Corner Deluxe Social Jackpot", NamedJackpot.Major },
            { "KittenCornerDeluxeBigMeowSocialJackpot", NamedJackpot.BigMeow }
        };
    }
}
