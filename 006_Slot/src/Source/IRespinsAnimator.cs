using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot218.Respins
{
    /// <summary>
    /// The re-spins scene of slot 218: its re-spins counter, the egg, the eggs' size, the background and the start of
    /// the re-spins.
    /// </summary>
    public interface IRespinsAnimator
    {
        void ShowRespins(int respinsCount);

        void HideRespins();

        Task SetRespinsCountAsync(int count);

        void ShowEgg();

        void HideEgg();

        void MakeSmallEggs();

        void MakeNormalEggs();

        void SwitchBackground();

        void PlayRespinStart();
    }
}
