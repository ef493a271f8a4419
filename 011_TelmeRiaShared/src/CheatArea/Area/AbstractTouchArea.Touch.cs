using Monosyne.Events;

namespace TelmeRia.Slot.CheatArea.Area
{
    public abstract partial class AbstractTouchArea
    {
        /// <summary>A touch on the area of an engine: a swipe spins, a long touch opens the cheats, a tap cheats the reel under it.</summary>
        protected void ProcessTouch(int engine, AbstractTouchEvent e)
        {
            switch (e)
            {
                case SwipeEvent _:
                    Swipe();
                    break;
                case LongTouchEvent _:
                    LongTouch();
                    break;
                case TapEvent _:
                    OnActivateCheat(engine, e.Touch);
                    break;
            }
        }
    }
}
