using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot253
{
    /// <summary>The jackpot frames around the reels.</summary>
    public interface IFrameController
    {
        Task PrepareFramesAsync();
        void Show(int frameId);
        void Hide();
    }

    /// <summary>The gem lights over the reels.</summary>
    public interface IGemController
    {
        void ShowLight(int reel);
        void HideLight(int reel);
        void DisableLights();
    }

    /// <summary>The cats beside the reels during the respins.</summary>
    public interface ICatsController
    {
        void Show();
        void Hide();
    }

    /// <summary>The background of each slot mode.</summary>
    public interface IBackgroundSwitcher
    {
        void ShowRegularBackground();
        void ShowFreeSpinBackground();
        void ShowRespinBackground();
    }

    /// <summary>The cover over the reels.</summary>
    public interface IReelCoverController
    {
        AbstractIntervalAction Show();
        AbstractIntervalAction Hide();
    }
}
