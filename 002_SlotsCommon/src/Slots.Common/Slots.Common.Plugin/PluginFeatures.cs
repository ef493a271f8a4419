/*
 * Set of on/off switches for plugin features; every flag is false until it is set.
 */
namespace Slots.Common.Plugin
{
    public class PluginFeatures
    {
        public bool IsMegaWinEnabled{get; set;}
        public bool IsBigWinEnabled{get; set;}
        public bool IsAutoSpinEnabled{get; set;}
        public bool IsFeatureBlastEnabled { get; set; }
        public bool IsNewRateUsTriggersEnabled{get; set; }
        public bool IsRemoteRateUsEnabled{get; set; }
    }
}
