namespace Slots.Common.Slot.DynamicAssets
{
    using Monosyne.Ext;

    public enum SlotAssetItemGroup
    {
        [Value("items")]
        Root,

        [Value("bg")]
        Bg,

        [Value("buttons")]
        Buttons,

        [Value("pages")]
        Pages,

        [Value("font")]
        Font
    }
}
