/*
 * Holds a user's balance as a single long.
 */
namespace Slots.Common.API.Model
{
    public class UserBalanceInfoResponse
    {
        public long Balance { get; set; }
    }
}
