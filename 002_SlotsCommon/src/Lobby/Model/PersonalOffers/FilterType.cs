/*
 * Criteria a personal offer can be filtered by, each tagged with an upper-case Value string naming
 * the criterion.
 */
using Slots.Common.Helpers;

namespace Slots.Common.Lobby.Model.PersonalOffers
{
    public enum FilterType
    {
        [Value("LEVEL")]
        Level = 1,
        [Value("TRANSACTION_COUNT")]
        TransactionCount = 2,
        [Value("DAYS_FROM_INSTALLATION_DATE")]
        DaysFromInstallationDate = 3,
        [Value("LAST_LOG_IN")]
        LastLogIn = 4,
        [Value("BALANCE")]
        Balance = 5,
        [Value("DAYS_FROM_LAST_PAYMENT")]
        DaysFromLastPayment = 6,
        [Value("TOTAL_PAYMENTS")]
        TotalPayments = 7,
        [Value("AVERAGE_PAYMENTS")]
        AveragePayments = 8,
        [Value("AVAILABLE_SN_CREDIT_AMOUNT")]
        AvailableSnCreditAmount = 9,
        [Value("LAST_PAYMENT_AMOUNT")]
        LastPaymentAmount = 10,
        [Value("LAST_PAYMENT_DATE")]
        LastPaymentDate = 11,
        [Value("CHEATERS")]
        Cheaters = 12,
        [Value("LOYALTY_STATUS")]
        LoyaltyStatus = 13,
        [Value("LOYALTY_POINTS")]
        LoyaltyPoints = 14,
        [Value("USER_ID")]
        UserId = 15,
        [Value("OPTIMOVE")]
        Optimove = 16,
        /// <summary>
        /// Unknown sits far apart at 1024, outside the run of 1 to 16 used by the defined filters,
        /// so it cannot collide with a new filter appended after Optimove.
        /// </summary>
        [Value("UNKNOWN")]
        Unknown = 1024,
    }
}
