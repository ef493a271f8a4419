/*
 * Identifiers for the loyalty store options holder and its internal and external options
 * providers, plus the options key string.
 */
namespace Slots.Common.LoyaltyProgram {
    public static class LoyaltyConstants {
        public const string LoyaltyStoreOptionsHolderId = "LoyaltyStoreOptions";
        public const string LoyaltyStoreInternalOptionsProviderId = "LoyaltyStoreInternalOptions";
        public const string LoyaltyStoreExternalOptionsProviderId = "LoyaltyStoreExternalOptions";
        public const string LoyaltyStoreOptions = "options";
    }
}
