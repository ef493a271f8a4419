/*
 * Mirrors the free-spins indicator controller, except that extra-spins-won playback is async and
 * takes a CancellationToken.
 */
namespace TelmeRia.Shared.Slot.Components.CustomReSpinsIndicator
{
    using System.Threading;
    using System.Threading.Tasks;

    public interface ICustomReSpinsIndicatorController
    {
        void ShowIndicator(bool isRestore);

        void HideIndicator();

        void UpdateIndicator(int value);

        Task PlayExtraSpinsWonAsync(CancellationToken token);
    }
}
