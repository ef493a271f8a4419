/*
 * Starts and stops ticking through two parameterless calls.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Timer
{
    public interface ISocialJackpotTickingTimerController
    {
        void StartTicking();

        void StopTicking();
    }
}
