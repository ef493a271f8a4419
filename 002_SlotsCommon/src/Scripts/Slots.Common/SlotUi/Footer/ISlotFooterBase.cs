namespace Slots.Common.SlotUi.Footer
{
    /// <summary>A landscape slot footer (the old one or the V2 one) as the skin keeper updates it: the footer with its skinable panel, skin entrance and feature buttons.</summary>
    public interface ISlotFooterBase : ISlotFooter, ISkinableFooter, ISkinEntranceUi, IFooterFeaturesUi
    {
    }
}
