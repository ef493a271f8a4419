/*
 * Defines four shapes: a per-bet configuration holding one setting, the setting itself with name,
 * asset id and type, a user state holding a list of rewards, and per-machine feature states that
 * reuse the same setting type.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using Playtika.Serialization.Attributes;
using SimpleJSON;
using Slots.Common.API.Model.MachineFeatures;

namespace Slots.Common.API.Model.MachineFeatures
{
    public class FeaturesConfigurationResponse
    {
        public int BetId { get; set; }
        /// <summary>
        /// BetValue is a long here, while several other bet value members in this model are double.
        /// </summary>
        public long BetValue { get; set; }
        public FeaturesConfigurationSetting Setting { get; set; }
    }
    
    public class FeaturesConfigurationSetting
    {
        public string Name { get; set; }
        public long AssetId { get; set; }
        public string Type { get; set; }
    }
    
    public class FeaturesUserStateResponse
    {
        public IList<MachineFeatureStateResponse> Rewards { get; set; }
    }
    
    public class MachineFeatureStateResponse
    {
        public string Id { get; set; }
        public int MachineId { get; set; }
        public string Status { get; set; }
        public long BetValue { get; set; }
        public int SpinAmount { get; set; }
        /// <summary>
        /// RemainingMillis is a long, which fits spans past int range; for example, 30 days is
        /// 2,592,000,000 ms, above 2,147,483,647.
        /// </summary>
        public long RemainingMillis { get; set; }
        public FeaturesConfigurationSetting MachineFeatureSetting { get; set; }
    }
}
#pragma warning restore
