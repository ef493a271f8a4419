/*
 * Scrollable palace items panel with an extra effect for scrolling chapters.
 */
namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public interface IPalaceBonusPanelUiControl : IPalaceScrollableItemsPanelUiControl
	{
        void PlayAdditionalEffectOnChaptersScroll();
	}
}
