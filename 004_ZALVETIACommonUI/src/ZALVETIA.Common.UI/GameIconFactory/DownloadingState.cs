/*
 * Holds public fields for whether a download is running, whether its icon is shown, and its
 * progress.
 */
namespace ZALVETIA.Common.UserInterface.GameIconFactory
{
    public class DownloadingState
    {
        public bool Downloading;
        public bool ShowIcon;
        public float Progress;
    }
}
