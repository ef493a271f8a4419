/*
 * Holds a user's coin balance and experience, both as doubles.
 */
namespace Slots.Common.API.Model.UserInfo
{
    public class UserStatus
    {
        public double balanceInCoins { get; set; }
        public double experience { get; set; }
    }
}
