/*
 * Declares the crafting feature's client analytics as one report method per interaction: lobby
 * icons, scrolling, buttons, the bench, the oven, a server-message timeout and the recommendation
 * widgets. Many click and impression methods take isSuccess to say whether the action went
 * through. Methods without parameters report only that the event happened. Callers invoke the
 * matching method at the moment the user acts.
 */
namespace Slots.Common.Analytics.EventStreaming
{
    public interface ICraftingClientEventStream
    {
        // Lobby
        void ReportLobbyIconClickAndFeatureOpen(bool isSuccess);
        /// <summary>
        /// isSpecialCraft tags the icon impression as belonging to a special craft, reported
        /// alongside the success flag.
        /// </summary>
        void ReportCraftIconClickImpression(bool isSpecialCraft, bool isSuccess);
        
        // Scrolling
        void ReportScrollBetweenCategories(bool isBackwards);

        // Buttons
        void ReportMainPageStorageButtonClick(bool isSuccess);
        /// <summary>
        /// The storage and how-to-play buttons appear on both the main page and the craft page, so
        /// each page has its own method and the event keeps its source.
        /// </summary>
        void ReportCraftPageStorageButtonClick(bool isSuccess);
        void ReportMainPageHowToPlayClickImpression();
        void ReportCraftPageHowToPlayClickImpression();
        void ReportCraftPageResourceIconClick(bool isSuccess);
        void ReportStoragePageResourceIconClick(bool isSuccess);

        // On Bench
        void ReportCraftButtonClick(bool isSuccess);
        void ReportScrollBetweenDishes();
        void ReportScrollBetweenTrucks();
        void ReportPackagePopupGoToTrucksClick();
        /// <summary>
        /// The craft-ready popup has three reports, each with a success flag: its impression, its
        /// go-to-trucks click and its close click.
        /// </summary>
        void ReportCraftReadyPopupImpression(bool isSuccess);
        void ReportCraftReadyPopupGoToTrucksClick(bool isSuccess);
        void ReportCraftReadyPopupCloseButtonClick(bool isSuccess);

        // On Oven
        void ReportSidePanelGoToTrucksClick();

        // Wait for server message timeout
        void ReportCraftPointsWaitingForMessageTimeout();
        
        //FreddyRecommends 
        void ReportFreddyRecommendsIconClick();
        void ReportCraftRecommendedButtonClick(bool isSuccess);
        void ReportPickUpAndPrepButtonClick(bool isSuccess);
        void ReportPickUpAndPrepRecommendedButtonClick(bool isSuccess);
        void ReportPantrySelectCheckoutClick(bool isSuccess);
        void ReportWidgetSidePanelBoxClick();
        void ReportWidgetSidebarCheckClick();
        void ReportWidgetSidebarPrepareClick();
        void ReportDishFromWidgetSidebarPrepare();
    }
}
