/*
 * Carries a jackpot amount together with a captured stack trace string, both fixed at
 * construction.
 */
namespace Slots.Common.Machines.SocialJackpot
{
    public class SjAmountCheckEvent
    {
        public double Amount { get; }
        public string StackTrace { get; }

        public SjAmountCheckEvent(double amount, string stackTrace)
        {
            Amount = amount;
            StackTrace = stackTrace;
        }
    }
}
