/*
 * Names treat reward kinds. Default is 0.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SkuData
{
    public enum TreatRewardType
    {
        [Value("default")] Default = 0,
        [Value("percent")] Percent = 1
    }
}
