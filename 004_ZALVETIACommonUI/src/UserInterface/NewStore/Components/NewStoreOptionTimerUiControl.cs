/*
 * Shows an hours, minutes and seconds countdown to an end date. StartCountdown builds a
 * CountdownWrapper on the control's FramePulse, which reports the remaining time to UpdateTimer,
 * and Dispose releases it.
 */
using System;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Timer;

namespace ZALVETIA.Common.UI.UserInterface.NewStore.Components {
    [SceneResource("NewStore/MainScene/timer.object")]
    [NotUniquePerMoment(10)]
    public class NewStoreOptionTimerUiControl : LayoutElementUiControl {
        private CountdownWrapper _timerCountdown;

        protected BitmapTextNode _hour;
        protected BitmapTextNode _min;
        protected BitmapTextNode _sec;

        public NewStoreOptionTimerUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode) {
        }

        public void StartCountdown(DateTime endDate) {
            // Any running countdown is disposed before a new one starts, so repeated calls leave
            // only one.
            _timerCountdown?.Dispose();
            _timerCountdown = new CountdownWrapper(FramePulse);
            _timerCountdown.Initialize(UpdateTimer, endDate);
        }

        private void UpdateTimer(TimeSpan time) {
            // Hours use TotalHours rounded down, so 30 h 2 min 5 s shows "30", "02", "05" rather
            // than wrapping past 24.
            _hour.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
            _min.TextRenderer.Text = $"{time.Minutes:00}";
            _sec.TextRenderer.Text = $"{time.Seconds:00}";
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The countdown is released only on a managed dispose.
                _timerCountdown?.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponents() {
            _hour = _sceneObject.FindById<BitmapTextNode>("hour");
            _min = _sceneObject.FindById<BitmapTextNode>("min");
            _sec = _sceneObject.FindById<BitmapTextNode>("sec");
            base.InitializeComponents();
        }
    }
}
