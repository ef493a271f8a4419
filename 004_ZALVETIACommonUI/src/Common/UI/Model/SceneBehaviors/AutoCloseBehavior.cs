/*
 * Closes an attached content view after a timeout, or earlier on a touch release when
 * IsCloseByTouch is set. AttachTo waits on a delay tied to one cancellation source. A touch
 * cancels that source, and the finally block closes the node either way and detaches the touch
 * handler.
 */
using Monosyne.Input;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.Model.SceneBehaviors
{
    public class AutoCloseBehavior : IAutoCloseBehavior
    {
        /// <summary>
        /// Created once per instance and never reset. After a touch has cancelled it, a later
        /// AttachTo ends its delay at once and closes immediately.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private readonly AbstractTouchTranslator _touchTranslator;

        public TimeSpan AutoCloseTime { get; set; }

        public bool IsCloseByTouch { get; set; }

        public AutoCloseBehavior(AbstractTouchTranslator touchTranslator, TimeSpan closeTimeout = default)
        {
            // Any nonzero timeout is kept; zero, which is also what default(TimeSpan) gives,
            // becomes 10 seconds. Example: new AutoCloseBehavior(t) with no timeout closes after
            // 10 s.
            AutoCloseTime = Math.Abs(closeTimeout.TotalMilliseconds) > 0 ? closeTimeout : TimeSpan.FromSeconds(10);
            _touchTranslator = touchTranslator;
        }

        public async void AttachTo(ContainerNode node)
        {
            try
            {
                // Read when AttachTo runs, so IsCloseByTouch has to be set before attaching.
                if (IsCloseByTouch)
                {
                    _touchTranslator.TouchPanel.Up += TouchPanelOnUp;
                }
                await Task.Delay(AutoCloseTime, _cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
            }
            finally
            {
                ((IContentView) node).Close();
                _touchTranslator.TouchPanel.Up -= TouchPanelOnUp;
            }
        }

        private void TouchPanelOnUp(Monosyne.Input.Touch arg1, Monosyne.Input.Touch arg2)
        {
            _cancellationTokenSource.Cancel();
        }

        public void Dispose()
        {
        }
    }
}
