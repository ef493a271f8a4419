/*
 * State of one base game reward: id, bet, setting, machine, status string, remaining spins and win
 * amount. Its expiration is stored as a double.
 */
namespace Slots.Common.API.Model.BaseGameSku
{
    public class BaseGameStateResponse
    {
        public string Id { get; set; }
        public long BetValue { get; set; }
        public int SettingId { get; set; }
        public int MachineId { get; set; }
        public string Status { get; set; }
        public int RemainingSpins { get; set; }
        public double winAmount { get; set; }
        public double expiration { get; set; }
    }
}
