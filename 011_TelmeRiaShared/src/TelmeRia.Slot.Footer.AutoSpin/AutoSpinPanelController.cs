/*
 * Opens and closes the auto-spin count panel. A long spin press shows it. Reel acceleration, a
 * reel touch, or auto-spin starting or resuming hides it. A regular spin press while the panel is
 * open only closes it.
 */
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;
using AutoSpinEvents = TelmeRia.Slot.Events.AutoSpinEvents;
using FooterEvents = TelmeRia.Slot.Events.FooterEvents;
using ReelsEvents = TelmeRia.Slot.Events.ReelsEvents;

namespace TelmeRia.Slot.Footer.AutoSpin
{
    public class AutoSpinPanelController :
        ListenerSlotComponent,
        IListener<FooterEvents.SpinPressed>,
        IListener<FooterEvents.LongSpinPressed>,
        IListener<ReelsEvents.Accelerate>,
        IListener<ReelsEvents.Touch>,
        IListener<AutoSpinEvents.Start>,
        IListener<AutoSpinEvents.Resume>
    {
        readonly AutoSpinPanelView _view;

        public AutoSpinPanelController(AutoSpinPanelView view)
        {
            // The view must be non-null, because every handler calls into it.
            if (view == null) throw new System.ArgumentNullException("view");
            _view = view;
        }


        public void Handle(FooterEvents.LongSpinPressed message)
        {
            _view.Show();
        }

        public void Handle(ReelsEvents.Accelerate message)
        {
            _view.Hide();
        }

        public void Handle(AutoSpinEvents.Start message)
        {
            _view.Hide();
        }

        public void Handle(AutoSpinEvents.Resume message)
        {
            _view.Hide();
        }

        public void Handle(ReelsEvents.Touch message)
        {
            _view.Hide();
        }

        public void Handle(FooterEvents.SpinPressed message)
        {
            // Hidden is kept in step by the view's own Show and Hide, so this reads whether the
            // panel is currently open.
            if (!_view.Hidden)
            {
                _view.Hide();

                // Marking the message handled records that this press was spent on closing the
                // panel. When the panel is already hidden, the message is left as it came.
                message.Handled = true;
            }
        }
    }
}
