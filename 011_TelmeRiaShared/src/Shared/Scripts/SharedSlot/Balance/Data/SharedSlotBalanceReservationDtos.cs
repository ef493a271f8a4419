/*
 * Request and response shapes for the coin reservation call. The response carries only the bet
 * token returned by the server.
 */
namespace TelmeRia.Shared.SharedSlot.Balance.Data
{
    public class SharedSlotBalanceReservationRequestDto
    {
        public string betToken { get; set; }
        public string userId { get; set; }
    }

    public class SharedSlotBalanceReservationResponseDto
    {
        public string BetToken;
    }
}
