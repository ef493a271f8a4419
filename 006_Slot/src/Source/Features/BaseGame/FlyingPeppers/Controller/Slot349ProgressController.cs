/*
 * Drives the bottle progression animations through the frame pulse. UpdateProgressAsync runs one
 * parallel action that moves the green and red bottles to their checkpoints, tied to the token.
 * SplashAnimationAction and ResetBottle each start a single animation through
 * StartActionSafeAsync, using the play and default names.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot349.Api.Dto.Spin;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller
{
    public class Slot349ProgressController
    {
        private readonly ProgressionBottlesAnimProvider _animProvider;
        private readonly IFramePulse _framePulse;

        public Slot349ProgressController(ProgressionBottlesAnimProvider animProvider, IFramePulse framePulse)
        {
            _animProvider = animProvider;
            _framePulse = framePulse;
        }

        public Task UpdateProgressAsync(Slot349ProgressDto data, CancellationToken token)
        {
            return _framePulse.StartActionAsync(UpdateBottlesProgressAction(data), token).WithCancellation(token);
        }

        public Task SplashAnimationAction(Slot349ProgressionColor color, CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(_animProvider.Splash(color, "play"), token);
        }

        public Task ResetBottle(Slot349ProgressionColor color, CancellationToken token)
        {
            return _framePulse.StartActionSafeAsync(_animProvider.Reset(color, "default"), token);
        }

        private AbstractIntervalAction UpdateBottlesProgressAction(Slot349ProgressDto data)
        {
            // A bottle without Update gets a zero-length empty action, so the parallel action
            // always has two children; the float checkpoint is truncated, so 2.7 becomes 2.
            var greenBottleAction = data.GreenBottle.Update
                ? _animProvider.UpdateProgress((int) data.GreenBottle.Checkpoint, Slot349ProgressionColor.Green)
                : new EmptyIntervalAction(0f);

            var redBottleAction = data.RedBottle.Update
                ? _animProvider.UpdateProgress((int) data.RedBottle.Checkpoint, Slot349ProgressionColor.Red)
                : new EmptyIntervalAction(0f);

            return new ParallelInterval(new[] {greenBottleAction, redBottleAction});
        }
    }
}
