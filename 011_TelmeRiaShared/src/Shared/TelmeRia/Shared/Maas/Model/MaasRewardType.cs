/*
 * Two reward types, tagged through the Value attribute with FS_SKU and PS_SKU.
 */
using Monosyne.Ext;

namespace TelmeRia.Shared.Maas.Model
{
    public enum MaasRewardType
    {
        [Value("FS_SKU")]
        FreeSpins,
        [Value("PS_SKU")]
        PowerPlaySpins
    }
}
