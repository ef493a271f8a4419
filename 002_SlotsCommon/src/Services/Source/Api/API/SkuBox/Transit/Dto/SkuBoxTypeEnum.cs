/*
 * Names the box kinds. Unknown is -1, so the default 0 is Skin.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.SkuBox
{
    public enum SkuBoxTypeEnum
    {
        [Value("")] Unknown = -1,
        [Value("SPIN_SKIN")] Skin = 0,
        [Value("HAMMER")] Hammer = 1
    }
}
