namespace TelmeRia.Shared.Maas.Api.Dto.UserStatus
{
    // The user's balance after a Maas request.
    public class MaasUserStatus
    {
        public long BalanceInCoins { get; set; }
    }
}
