/*
 * Request with a public option id field and a double price field.
 */
#pragma warning disable 1591

namespace Slots.Common.API.Model.LoyaltyProgram
{
    public class LoyaltyProgramBeginTransactionRequest
    {
        public string optionId;
        public double price;
    }
}
#pragma warning restore 1591
