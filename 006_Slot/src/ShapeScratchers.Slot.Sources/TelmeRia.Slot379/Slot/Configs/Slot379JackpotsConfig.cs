/*
 * Maps jackpot ids to type strings and jackpot names back to ids, and classifies jackpots by shape
 * dimension. Ids are NamedJackpot enum values cast to int. Each social fast kind maps to the
 * regular name with a "_fast" suffix, for example "major_fast". The reverse lookup knows only the
 * four plain names, so any fast name resolves to -1.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using TelmeRia.Shared.Slot.Components.Jackpot;

namespace TelmeRia.Slot.Slot.Slot379.Configs
{
    public class Slot379JackpotsConfig : IJackpotPopupTypeMapping
    {
        private const string FastSuffix = "_fast";
        private const int MaxiShapeMinimumDimension = 15;
        private const int MegaShapeMinimumDimension = 20;
        
        public int FastOffset => 4;

        public bool IsSocialJackpot(NamedJackpot type) =>
            type == NamedJackpot.SocialMajorFast || type == NamedJackpot.SocialMinorFast;

        /// <summary>
        /// The thresholds overlap: a dimension of 20 or more passes both this and IsMegaJackpot,
        /// while 15 to 19 passes only this.
        /// </summary>
        public bool IsMaxiJackpot(int shapeDimension) =>
            shapeDimension >= MaxiShapeMinimumDimension;

        public bool IsMegaJackpot(int shapeDimension) =>
            shapeDimension >= MegaShapeMinimumDimension;

        /// <summary>
        /// Uses the dictionary indexer, so an id missing from the table throws
        /// KeyNotFoundException.
        /// </summary>
        public string GetType(int jackpotId) => _jackpotTypeMapping[jackpotId];

        /// <summary>
        /// Tries the exact name first, then its lower-case form. "Major" misses, then "major" hits
        /// and returns (int)NamedJackpot.Major; any other name returns -1.
        /// </summary>
        public int GetJackpotId(string jackpotName)
        {
            if (_jackpotNameMapping.TryGetValue(jackpotName, out var key))
                return key;

            return _jackpotNameMapping.TryGetValue(jackpotName.ToLower(), out key)
                ? key
                : -1;
        }

        private readonly IDictionary<int, string> _jackpotTypeMapping = new Dictionary<int, string>
        {
            // Regular Jackpots
            { (int)NamedJackpot.Minor, "minor" },
            { (int)NamedJackpot.Major, "major" },
            { (int)NamedJackpot.Maxi, "maxi" },
            { (int)NamedJackpot.Mega, "mega" },
            
            // Social Jackpots
            { (int)NamedJackpot.SocialMinorFast, $"minor{FastSuffix}" },
            { (int)NamedJackpot.SocialMajorFast, $"major{FastSuffix}" },
            { (int)NamedJackpot.SocialMaxiFast, $"maxi{FastSuffix}" },
            { (int)NamedJackpot.SocialMegaFast, $"mega{FastSuffix}" }
        };
        
        private readonly IDictionary<string, int> _jackpotNameMapping = new Dictionary<string, int>
        {
            { "minor", (int)NamedJackpot.Minor },
            { "major", (int)NamedJackpot.Major },
            { "maxi", (int)NamedJackpot.Maxi },
            { "mega", (int)NamedJackpot.Mega },
        };
    }
}
