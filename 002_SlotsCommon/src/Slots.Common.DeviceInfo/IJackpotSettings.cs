/*
 * A single readable and writable flag for the new jackpot ticker.
 */
namespace Slots.Common.DeviceInfo
{
    public interface IJackpotSettings
    {
        bool JackpotTickerEnabledNew { get; set; }
    }
}
