/*
 * Turns crafting-feature UI actions into analytics events. Each Report method picks one prebuilt
 * event from EsEvents, usually by a success or direction flag, and hands it to the injected
 * IEventStream in a single Write call. The class keeps no state besides that stream, so the
 * methods can be called in any order and any number of times, and each call emits exactly one
 * event. Whether the event is sent at once or buffered is decided by the IEventStream
 * implementation, not here.
 */
using Slots.Common.Analytics.EventStreaming.Enums;
using Slots.Common.Analytics.EventStreaming.Events;

namespace Slots.Common.Analytics.EventStreaming
{
    public class CraftingClientEventStream : ICraftingClientEventStream
    {
        /// <summary>
        /// The only dependency; every Report method writes through it and nothing else is stored.
        /// </summary>
        private readonly IEventStream _eventStream;

        public CraftingClientEventStream
        (
            IEventStream eventStream
        )
        {
            _eventStream = eventStream;
        }

        /// <summary>
        /// isSuccess true writes the success event and false the failed one; the same two-way
        /// choice repeats in every method below that takes isSuccess.
        /// </summary>
        public void ReportLobbyIconClickAndFeatureOpen(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftingLobbyIconClickAndFeatureOpenSuccess()
                : EsEvents.CraftingLobbyIconClickAndFeatureOpenFailed();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// Two flags select one of four events: the outer test on isSpecialCraft chooses the
        /// special or regular family and the inner test on isSuccess the variant, so (true, false)
        /// writes SpecialCraftIconClickImpressionFailed and (false, true) writes
        /// CraftIconClickImpressionSuccess.
        /// </summary>
        public void ReportCraftIconClickImpression(bool isSpecialCraft, bool isSuccess)
        {
            var ev = isSpecialCraft
                ? isSuccess
                    ? EsEvents.SpecialCraftIconClickImpressionSuccess()
                    : EsEvents.SpecialCraftIconClickImpressionFailed()
                : isSuccess
                    ? EsEvents.CraftIconClickImpressionSuccess()
                    : EsEvents.CraftIconClickImpressionFailed();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// isBackwards true maps to the Previous event and false to Next; the flag only picks the
        /// direction, and the method writes no separate failure event.
        /// </summary>
        public void ReportScrollBetweenCategories(bool isBackwards)
        {
            var ev = isBackwards
                ? EsEvents.ScrollBetweenCategoriesPrevious()
                : EsEvents.ScrollBetweenCategoriesNext();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// Storage clicks on the main page and on the craft page are told apart only by which
        /// method is called, since each writes its own event pair.
        /// </summary>
        public void ReportMainPageStorageButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.StorageClickInMainSuccess()
                : EsEvents.StorageClickInMainFailed();

            _eventStream.Write(ev);
        }


        public void ReportCraftPageStorageButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.StorageClickInCraftSuccess()
                : EsEvents.StorageClickInCraftFailed();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// Impression methods without a flag always write the same event, with no failed variant to
        /// choose.
        /// </summary>
        public void ReportMainPageHowToPlayClickImpression()
        {
            _eventStream.Write(EsEvents.HowToPlayClickInMainImpression());
        }


        public void ReportCraftPageHowToPlayClickImpression()
        {
            _eventStream.Write(EsEvents.HowToPlayClickInCraftImpression());
        }


        public void ReportCraftPageResourceIconClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftPageResourceIconClickSuccess()
                : EsEvents.CraftPageResourceIconClickFailed();

            _eventStream.Write(ev);
        }


        public void ReportStoragePageResourceIconClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.StoragePageResourceIconClickSuccess()
                : EsEvents.StoragePageResourceIconClickFailed();

            _eventStream.Write(ev);
        }


        public void ReportCraftButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftButtonClickSuccess()
                : EsEvents.CraftButtonClickFailed();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// Dish and truck scrolls carry no direction, unlike ReportScrollBetweenCategories.
        /// </summary>
        public void ReportScrollBetweenDishes()
        {
            _eventStream.Write(EsEvents.ScrollBetweenDishes());
        }


        public void ReportScrollBetweenTrucks()
        {
            _eventStream.Write(EsEvents.ScrollBetweenTrucks());
        }


        public void ReportPackagePopupGoToTrucksClick()
        {
            _eventStream.Write(EsEvents.PackagePopupGoToTrucksClick());
        }


        public void ReportCraftReadyPopupImpression(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftReadyPopupImpressionSuccess()
                : EsEvents.CraftReadyPopupImpressionFailed();

            _eventStream.Write(ev);
        }


        public void ReportCraftReadyPopupGoToTrucksClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftReadyPopupGoToTrucksClickSuccess()
                : EsEvents.CraftReadyPopupGoToTrucksClickFailed();

            _eventStream.Write(ev);
        }


        public void ReportCraftReadyPopupCloseButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftReadyPopupCloseButtonClickSuccess()
                : EsEvents.CraftReadyPopupCloseButtonClickFailed();

            _eventStream.Write(ev);
        }


        public void ReportSidePanelGoToTrucksClick()
        {
            _eventStream.Write(EsEvents.SidePanelGoToTrucksClick());
        }


        /// <summary>
        /// Takes no arguments, so the length or cause of the timeout is not part of the event
        /// written here.
        /// </summary>
        public void ReportCraftPointsWaitingForMessageTimeout()
        {
            _eventStream.Write(EsEvents.CraftPointsWaitingForMessageTimeout());
        }


        /// <summary>
        /// The method name and the event differ: this writes RecommendedDishClick.
        /// </summary>
        public void ReportFreddyRecommendsIconClick()
        {
            _eventStream.Write(EsEvents.RecommendedDishClick());
        }


        public void ReportCraftRecommendedButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.CraftRecommendedButtonClickSuccess()
                : EsEvents.CraftRecommendedButtonClickFailed();

            _eventStream.Write(ev);
        }


        public void ReportPickUpAndPrepButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.PickUpAndPrepButtonClickSuccess()
                : EsEvents.PickUpAndPrepButtonClickFailed();

            _eventStream.Write(ev);
        }


        /// <summary>
        /// The recommended button writes its own event pair, separate from
        /// ReportPickUpAndPrepButtonClick, so the two buttons are counted apart.
        /// </summary>
        public void ReportPickUpAndPrepRecommendedButtonClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.PickUpAndPrepRecommendedButtonClickSuccess()
                : EsEvents.PickUpAndPrepRecommendedButtonClickFailed();

            _eventStream.Write(ev);
        }

        public void ReportPantrySelectCheckoutClick(bool isSuccess)
        {
            var ev = isSuccess
                ? EsEvents.PantrySelectCheckoutClickSuccess()
                : EsEvents.PantrySelectCheckoutClickFailed();

            _eventStream.Write(ev);
        }

        /// <summary>
        /// The widget methods below take no flags; each maps to one fixed event, and the side panel
        /// box click writes WidgetBoxOpened.
        /// </summary>
        public void ReportWidgetSidePanelBoxClick()
        {
            _eventStream.Write(EsEvents.WidgetBoxOpened());
        }
        
        public void ReportWidgetSidebarCheckClick()
        {
            _eventStream.Write(EsEvents.WidgetSidebarClickCheck());
        }
        
        public void ReportWidgetSidebarPrepareClick()
        {
            _eventStream.Write(EsEvents.WidgetSidebarClickPrepare());
        }
        
        public void ReportDishFromWidgetSidebarPrepare()
        {
            _eventStream.Write(EsEvents.DishFromWidgetSidebarPrepare());
        }
    }
}
