/*
 * Shows one big icon for the length of its start animation. The controller creates the icon
 * control, adds its node to the holder and starts playback without awaiting it. It then waits for
 * the duration of the "play" state action on the node's first child, and finally clears the
 * holder.
 */
using System.Linq;
using System.Threading.Tasks;
using TelmeRia.Slot.Components.BigIcon;
using TelmeRia.Slot.Components.BigIcon.Controller;
using TelmeRia.Slot.Components.BigIcon.Factory;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot87.BigIcon
{
    public class Slot87BigIconController : IBigIconController
    {
        private readonly BigIconHolder _bigIconHolder;
        private readonly IBigIconControlFactory _bigIconControlFactory;
        
        public string IconType => "BigIcon";

        public Slot87BigIconController(BigIconHolder bigIconHolder, IBigIconControlFactory bigIconControlFactory)
        {
            this._bigIconHolder = bigIconHolder;
            this._bigIconControlFactory = bigIconControlFactory;
        }

        public async Task ProcessIconAsync(BigIconDto bigIconDto, System.Threading.CancellationToken token)
        {
            var bigIconControl = await this._bigIconControlFactory.CreateAsync(bigIconDto, token);
            this._bigIconHolder.AddIcon(bigIconControl.Node);
            // The wait time comes from this action's duration, not from PlayAsync completing, so
            // the node must have a child with a "play" state action.
            var startAnimation = bigIconControl.Node.Children.First().GetStateMachineAction("play");
            // Not awaited. The wait below sets how long the icon stays, and any exception from
            // playback is not observed here.
            bigIconControl.PlayAsync(token);
            try
            {
                await GameTimer.Wait((int)startAnimation.DurationInMilliseconds, null, token);
            }
            finally
            {
                // Runs even when the wait is cancelled, and removes every icon in the holder, not
                // only the one added by this call.
                _bigIconHolder.RemoveAll();
            }
        }
    }
}
