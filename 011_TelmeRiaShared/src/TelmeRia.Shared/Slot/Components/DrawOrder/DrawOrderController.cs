/*
 * Temporarily lifts a component to a front draw order (999 by default), then restores the order it
 * had before.
 */
using Monosyne.Components;

namespace TelmeRia.Slot.Components.DrawOrder
{
    public class DrawOrderController : IDrawOrderController
    {
        private readonly int _frontDrawOrder;
        private readonly GameComponent _target;

        private int _regularDrawOrder;
        
        public DrawOrderController(GameComponent target, int frontDrawOrder = 999)
        {
            _target = target;
            _frontDrawOrder = frontDrawOrder;
        }

        public void BringToFront()
        {
            // Each call saves the current order, so a second BringToFront before ReturnToBack
            // saves the front value and makes it the restore value.
            _regularDrawOrder = _target.DrawOrder;
            _target.DrawOrder = _frontDrawOrder;
        }

        public void ReturnToBack()
        {
            _target.DrawOrder = _regularDrawOrder;
        }
    }
}
