namespace Slots.Common.SpinSkin
{
    using Slots.Common.SlotUi;
    using Slots.Common.StagesBase;

    /// <summary>
    /// Keeps the skinable units of the slot's UI (footer, header, footer v2 button, skin entrance, footer features)
    /// and the view they are in, as the slot's UI hands them over, for those who skin them.
    /// </summary>
    public class SkinableUnitKeeper : ISkinableUnitKeeper, ISkinableUnitProvider
    {
        private ISkinableFooter _bottomPanel;
        private ISkinableHeader _topPanel;
        private ISkinableFooterV2Button _footerV2Button;
        private ISkinEntranceUi _skinEntranceUi;
        private IFooterFeaturesUi _footerFeaturesUi;
        private IViewContext _viewContext;

        public void UpdateSkinableBottomPanel(ISkinableFooter ui) { _bottomPanel = ui; }

        public void UpdateSkinEntranceUi(ISkinEntranceUi ui) { _skinEntranceUi = ui; }

        public void UpdateSkinableTopPanel(ISkinableHeader ui) { _topPanel = ui; }

        public void UpdateSkinableFooterV2Button(ISkinableFooterV2Button ui) { _footerV2Button = ui; }

        public void UpdateFooterFeaturesUi(IFooterFeaturesUi ui) { _footerFeaturesUi = ui; }

        public void SetViewContext(IViewContext canvas) { _viewContext = canvas; }

        public void Reset()
        {
            _bottomPanel = null;
            _topPanel = null;
            _footerV2Button = null;
            _skinEntranceUi = null;
            _footerFeaturesUi = null;
            _viewContext = null;
        }

        public ISkinableFooter GetSkinableBottomPanel() { return _bottomPanel; }

        public ISkinableHeader GetSkinableTopPanel() { return _topPanel; }

        public ISkinableFooterV2Button GetSkinableFooterV2Button() { return _footerV2Button; }

        public ISkinEntranceUi GetSkinEntranceUi() { return _skinEntranceUi; }

        public IFooterFeaturesUi GetFooterFeaturesUi() { return _footerFeaturesUi; }

        public IViewContext GetViewContext() { return _viewContext; }
    }
}
