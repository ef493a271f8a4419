using TelmeRia.Slot.CheatArea.Area;

namespace TelmeRia.Shared.Slot.CheatArea.AreaHolder
{
    /// <summary>Keeps the cheat touch area that the reels' touch area component made, for the components that listen to it.</summary>
    public class TouchAreaHolder : ITouchAreaProvider
    {
        public AbstractTouchArea TouchArea { get; private set; }

        public void SetArea(AbstractTouchArea touchArea)
        {
            TouchArea = touchArea;
        }
    }
}
