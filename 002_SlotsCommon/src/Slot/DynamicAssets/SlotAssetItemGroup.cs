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
        Font,

        // the groups of the dynamic-assets popups, named by their names
        Common,
        BaseElements,
        StartSlot,
        Free_Spins,

        [Value("bg")]
        Background = Bg
    }
}
