/*
 * Sets draw order 10 on the praise animation after the base component creates it.
 */
using TelmeRia.Slot.Components.Praise;

namespace TelmeRia.Slot.Slot.Slot83.Praise
{
    public class Slot83PraiseComponent : PraiseComponent
    {
        const int AnimationDrawOrder = 10;
        protected override void CreateAnimation()
        {
            base.CreateAnimation();
            Animation.DrawOrder = AnimationDrawOrder;
        }
    }
}
