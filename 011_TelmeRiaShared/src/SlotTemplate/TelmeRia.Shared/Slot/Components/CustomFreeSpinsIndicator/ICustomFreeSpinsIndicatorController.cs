/*
 * Declares show with a restore flag, hide, an int counter update and extra-spins-won playback for
 * the indicator.
 */
namespace TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator
{
    public interface ICustomFreeSpinsIndicatorController
    {
        void ShowIndicator(bool isRestore);

        void HideIndicator();

        void UpdateIndicator(int value);

        void PlayExtraSpinsWon();
    }
}
