namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    /// <summary>The lights around the reels during the respins.</summary>
    public interface IRespinLightsController
    {
        void ShowLights();
        void HideLights();
    }
}
