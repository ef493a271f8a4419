using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot210.ReelAnticipator
{
    /// <summary>
    /// The special anticipation of slot 210's reels: the scene dimmed and undimmed, the side reels and the three-holes
    /// portal opened, the roses dropped and cleared, the reels' darkening hidden.
    /// </summary>
    public interface ISpecialReelAnimator
    {
        void DimWholeScene();

        Task DimWholeSceneNoRosesAsync();

        void UnDimWholeScene();

        void OpenLeftReel();

        void OpenRightReel();

        void Open3HolesPortal();

        void DropRosesAnim();

        void ClearRosesAnim();

        void HideReelDarkening();
    }
}
