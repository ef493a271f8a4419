/*
 * Pairs a receiver and a source of skinnable UI. ISkinableUnitProvider has a getter for the
 * footer, header, V2 footer button, skin entrance UI, features UI and view context.
 * ISkinableUnitKeeper has a matching Update or Set method for each of these, plus Reset.
 */
namespace Slots.Common.SpinSkin
{
    using Slots.Common.SlotUi;
    using Slots.Common.StagesBase;

    public interface ISkinableUnitKeeper
    {
        void UpdateSkinableBottomPanel(ISkinableFooter ui);

        void UpdateSkinEntranceUi(ISkinEntranceUi ui);

        void UpdateSkinableTopPanel(ISkinableHeader ui);

        void UpdateSkinableFooterV2Button(ISkinableFooterV2Button ui);

        void UpdateFooterFeaturesUi(IFooterFeaturesUi ui);

        void SetViewContext(IViewContext canvas);

        void Reset();
    }

    public interface ISkinableUnitProvider
    {
        ISkinableFooter GetSkinableBottomPanel();

        ISkinableHeader GetSkinableTopPanel();

        ISkinableFooterV2Button GetSkinableFooterV2Button();
        
        ISkinEntranceUi GetSkinEntranceUi();

        IFooterFeaturesUi GetFooterFeaturesUi();

        IViewContext GetViewContext();
    }
}
