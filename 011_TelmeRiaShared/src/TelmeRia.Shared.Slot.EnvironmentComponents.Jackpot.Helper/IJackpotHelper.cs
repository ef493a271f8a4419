/*
 * The single-icon form of the base jackpot helper, adding one jackpot icon id.
 */
namespace TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper
{
    public interface IJackpotHelper : IBaseJackpotHelper
    {
        int JackpotIconId { get; }
    }
}
