namespace Slots.Common.Controllers
{
    /// <summary>
    /// How the global loading overlay looks while it locks the screen: with the loading spinner or invisible, and
    /// whether the back button still works under it.
    /// </summary>
    public class OverlaySettings
    {
        public static readonly OverlaySettings SpinnerOverlay = new OverlaySettings(true, true);
        public static readonly OverlaySettings InvisibleOverlay = new OverlaySettings(false, true);
        public static readonly OverlaySettings InvisibleOverlayBackButtonInactive = new OverlaySettings(false, false);

        public OverlaySettings(bool isVisible, bool isBackButtonActive)
        {
            IsVisible = isVisible;
            IsBackButtonActive = isBackButtonActive;
        }

        public bool IsVisible { get; }

        public bool IsBackButtonActive { get; }
    }
}
