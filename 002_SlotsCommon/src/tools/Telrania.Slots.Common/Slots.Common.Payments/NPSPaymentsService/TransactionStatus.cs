namespace Slots.Common.PaymentsV2.NPS
{
    public static class TransactionStatus
    {
        /// <summary>
        /// Temporary status for most of wallets
        /// </summary>
        public const string InProcess = "IN_PROCESS";

        /// <summary>
        /// Final "success" status for wallet for all store-specific validations are passed
        /// </summary>
        public const string Ok = "OK";
        public const string AlreadyProvided = "ALREADY_PROVIDED";

        public const string InvalidRequest = "INVALID_REQUEST";

        /// <summary>
        /// Wallet-side validation that this transaction is allowed to be made with particular user is failed - either due to their account restrictions or anti-fraud verdict
        /// </summary>
        public const string TransactionRejected = "TRANSACTION_REJECTED";

        /// <summary>
        /// For iTunes only - iTunes messed something up and our transaction exists in Store's system but is missing from AMS
        /// </summary>
        public const string MonetizationFeatureAlreadyPurchased = "MONETIZATION_FEATURE_ALREADY_PURCHASED";

        /// <summary>
        /// For iTunes only - iTunes marked item as unavailable
        /// </summary>
        public const string MonetizationFeatureUnavailable = "MONETIZATION_FEATURE_UNAVAILABLE";

        /// <summary>
        /// For Google only - obsolete status, should not be received anymore
        /// </summary>
        public const string NativeTransactionDuplicated = "NATIVE_TRANSACTION_DUPLICATED";

        /// <summary>
        /// Finish initialization with external wallet, unusual
        /// </summary>
        public const string ForceClose = "FORCE_CLOSE";

        /// <summary>
        /// Wallet-side validation of the store receipt is failed (e.g. verdict of Apple or Google is "invalid" or the data got corrupted)
        /// </summary>
        public const string ReceiptValidationFailed = "RECEIPT_VALIDATION_FAILED";
        public const string TransactionNotFound = "TRANSACTION_NOT_FOUND";

        /// <summary>
        /// The transaction was fulfilled on web
        /// </summary>
        public const string FulfilledExternally = "FULFILLED_EXTERNALLY";

        public const string RewardFailed = "REWARD_FAILED";
    }
}
