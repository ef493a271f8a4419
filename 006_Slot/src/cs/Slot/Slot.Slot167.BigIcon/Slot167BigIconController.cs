/*
 * Handles a "BigIcon" entry in four steps: it creates the icon's control, adds its node to the
 * shared BigIconHolder, starts playback, and waits for the play duration before clearing the
 * holder.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Factory;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot167.BigIcon
{
    public class Slot167BigIconController : IBigIconController
    {
        private readonly BigIconHolder _bigIconHolder;
        private readonly IBigIconControlFactory _bigIconControlFactory;

        public string IconType => "BigIcon";

        public Slot167BigIconController(
            BigIconHolder bigIconHolder,
            IBigIconControlFactory bigIconControlFactory)
        {
            _bigIconHolder = bigIconHolder;
            _bigIconControlFactory = bigIconControlFactory;
        }

        public async Task ProcessIconAsync(
            BigIconDto bigIconDto,
            CancellationToken token)
        {
            var controlBigIcon = await _bigIconControlFactory
                .CreateAsync(bigIconDto, token);
            _bigIconHolder.AddIcon(controlBigIcon.Node);

            // The play task is not awaited. The timer wait below sets how long the icon stays, and
            // the finally block clears the holder even on cancellation or error.
            controlBigIcon.PlayAsync(token);
            try
            {
                await GameTimer.Wait(controlBigIcon.PlayDuration(), null, token);
            }
            finally
            {
                // RemoveAll clears every icon in the holder, not just the one added here.
                _bigIconHolder.RemoveAll();
            }
        }
    }
}
