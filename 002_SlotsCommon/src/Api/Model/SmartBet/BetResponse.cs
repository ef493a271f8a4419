/*
 * Response carrying a single bet value as a long integer.
 */
namespace Slots.Common.API.Model.SmartBet
{
    public class BetResponse
    {
        public long BetValue { get; set; }
    }
}
