/*
 * Instance caps for loyalty UI: 100 offers, 500 history items and 2 widgets.
 */
namespace Slots.Common.LoyaltyProgram {
    public static class LoyaltyProgramConstants
    {
        public const int MaxOffersInstances = 100;
        public const int MaxHistoryItemsInstances = 500;
        public const int MaxLoyaltyWidgetInstances = 2;
    }
}
