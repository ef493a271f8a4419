/*
 * Holds shared string constants: keys for applying and cancelling a skin, and the property name
 * carrying the skin's name.
 */
namespace Slots.Common.StatesApplierSystem
{
    public static class StatesApplierConstants
    {
        public const string SkinApplyEventKey = "skin.apply";
        public const string SkinCancelEventKey = "skin.cancel";
        public const string SkinNamePropertyName = "skinName";
    }
}
