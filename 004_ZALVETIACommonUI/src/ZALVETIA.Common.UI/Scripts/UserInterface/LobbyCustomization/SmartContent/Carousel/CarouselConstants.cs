/*
 * Shared string keys naming the carousel's node property and its remove-item, enter-page and
 * leave-page actions.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent.Carousel
{
    public class CarouselConstants
    {
        public const string NodePropertyKey = "node";
        public const string RemoveItemActionKey = "carousel.removeItem";
        public const string OnEnterPageActionKey = "carousel.onEnterPage";
        public const string OnLeavePageActionKey = "carousel.onLeavePage";
    }
}
