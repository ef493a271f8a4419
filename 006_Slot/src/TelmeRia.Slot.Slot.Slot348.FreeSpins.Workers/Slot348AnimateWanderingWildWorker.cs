/*
 * Plays the reveal of the walking scatter icons after a free spin and then hands the result on.
 * The prize type comes from the first existing icon position. The sequence is: fake reels
 * animation, then genie animation and prize reveal together followed by a delay, then icon
 * replacement and removal, then the individual win lines. Last, a prize-reveal event is sent with
 * the amounts from the current spin response.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot348.Config;
using TelmeRia.Slot.Slot.Slot348.Genie;
using TelmeRia.Slot.Slot.Slot348.Progress;
using TelmeRia.Slot.Slot.Slot348.Progress.Events;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot348.FreeSpins.Workers
{
    public class Slot348AnimateWanderingWildWorker : IWorker
    {
        private readonly Slot348WalkingIconsController _walkingIconsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IProgressionWinDataProvider _winDataProvider;
        private readonly IIconMovementController _movementController;
        private readonly Slot348GenieController _genieAnimController;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;

        public Slot348AnimateWanderingWildWorker(Slot348WalkingIconsController walkingIconsController,
            IProgressionWinDataProvider winDataProvider,
            IIconMovementController movementController, WinLineActionFactory winLineFactory,
            IFramePulse framePulse, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider,
            Slot348GenieController genieAnimController)
        {
            _walkingIconsController = walkingIconsController;
            _winDataProvider = winDataProvider;
            _movementController = movementController;
            _winLineFactory = winLineFactory;
            _framePulse = framePulse;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _genieAnimController = genieAnimController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // With no icons on the reels there is nothing to reveal, so no animation runs and no
            // event is sent.
            if (_movementController.ExistingPositions.Count == 0)
            {
                return;
            }

            // Only the first position decides the prize type, so the genie plays one animation
            // even when several icons are present.
            int prizeId = _winDataProvider.GetScatterIconId(_movementController.ExistingPositions.First());
            Slot348ProgressionWinTypes prizeType = _winDataProvider.GetWinType(prizeId);
            // The fake reels animation is awaited to the end before the reveal starts.
            await _walkingIconsController.RunFakeReelsAnimationAsync(token);
            //animating all scatters in parallel
            await _framePulse.StartActionSafeAsync(
                    new SeriesAction(new ParallelInterval(new LazyTaskAction(t => AnimateGenieAsync(prizeType, token), token),
                        new LazyTaskAction(t => _walkingIconsController.RevealPrizeAsync(token), token)),
                        new DelayAction(1000)), token)
                .WithCancellation(token);
            // ReplaceIcons must run before RemoveIcons, because RemoveIcons empties both the
            // movement controller's positions and the sticky icon list that ReplaceIcons pairs by
            // index.
            _walkingIconsController.ReplaceIcons();
            _walkingIconsController.RemoveIcons();

            await _framePulse.StartActionAsync(_winLineFactory.Create(WinLineActionType.IndividualWins), token);
            // If ReSpinCount is above zero the first amount is FreeSpinsAmount cast to long,
            // otherwise it is WinAmount. The second argument is always FreeSpinsAmount. The
            // returned task is not awaited, so DoWorkAsync ends without waiting for handlers.
            _eventAggregator.SendMessageAsync(new Slot348ProgressPrizeRevealEvent(
                _responseProvider.Current.ReSpinCount > 0
                    ? (long) _responseProvider.Current.FreeSpinsAmount
                    : _responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinsAmount));
        }

        /// <summary>
        /// Chooses the genie animation for the prize type and swallows cancellation, so a cancelled
        /// genie branch ends without throwing into the parallel interval.
        /// </summary>
        private async Task AnimateGenieAsync(Slot348ProgressionWinTypes prizeType, CancellationToken token)
        {
            try
            {
                // The wild animation is started without awaiting, so this branch finishes at once
                // and the reveal branch sets the length of the parallel step.
                if (prizeType == Slot348ProgressionWinTypes.Wild)
                {
                    _genieAnimController.OnFreeSpinWildsWinAnim();
                    return;
                }

                await _genieAnimController.OnReSpinTriggerAnimAsync(token);
            }
            catch (OperationCanceledException e) {}
        }
    }
}
