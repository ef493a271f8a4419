/*
 * Sets a social jackpot value from a long amount.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value
{
    public interface ISocialJackpotValueController
    {
        void SetValue(long amount);
    }
}
