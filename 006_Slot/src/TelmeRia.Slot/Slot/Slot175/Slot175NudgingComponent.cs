/*
 * Handle collects the nudges named during the stop. For each one it records the reel's response
 * icons and tells the enumerator the direction and the entering icon. Run then plays the collected
 * nudges in the order they came. For each it hooks the correction onto the next reel acceleration
 * and the cleanup onto the next stop, waits 300, starts the reel and waits 1000 before the next
 * nudge. While Run works it holds a reference on the awaiter, and the finally block resets the
 * nudging, empties the list and releases the awaiter, also when the run is cancelled.
 */
namespace TelmeRia.Slot.Slot.Slot175
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using TelmeRia.Core;
    using TelmeRia.Core.BaseGame;
    using TelmeRia.Slot.Components;
    using TelmeRia.Slot.Slot.Slot109;
    using Monosyne;
    using Monosyne.Ext;
    using Slots.Common;
    using Slots.Common.Helpers;

    /// <summary>
    /// Nudges the reels that a Slot175NudgingEvent names, one after the other once they stopped: the reel moves on by
    /// one icon (up or down) and stops on the response's icons (as slot 205's nudging does).
    /// </summary>
    internal class Slot175NudgingComponent : ListenerSlotComponent, IRunnerComponent, IListener<Slot175NudgingEvent>
    {
        private const int DelayBeforeStartNudging = 300;
        private const int NudgingDuration = 1000;

        private readonly List<Slot175MovingData> _movingData = new List<Slot175MovingData>();
        private ReelMover _reelMover;
        private Slot175IconEnumerator _iconEnumerator;

        public override void Initialize()
        {
            base.Initialize();

            _reelMover = new ReelMover();
            _reelMover.Initialize(MachineEnvironment);
            _iconEnumerator = (Slot175IconEnumerator)MachineEnvironment.IconEnumerator;
        }

        public void Handle(Slot175NudgingEvent message)
        {
            var viewReels = GameStateMachine.Stop.CurrentResponse.ViewReels;
            var reelIcons = viewReels[message.Reel].ToList();
            // Direction 1 takes the reel's first icon; any other direction takes the last one.
            var icon = message.Direction == 1 ? reelIcons.First() : reelIcons.Last();

            _movingData.Add(new Slot175MovingData { Direction = message.Direction, Reel = message.Reel, ReelIcons = reelIcons });
            _iconEnumerator.SetNudgingDirection(message.Reel, message.Direction, icon);
        }

        public async void Run(Awaiter<bool> awaiter)
        {
            // Returns before AddRef, so the awaiter is left untouched when there is nothing to
            // nudge.
            if (!_movingData.Any())
            {
                return;
            }

            var token = MachineEnvironment.CancellationTokenSource.Token;
            try
            {
                // AddRef sits inside the try so that the Release in finally always balances it.
                awaiter.AddRef();
                foreach (var data in _movingData)
                {
                    if (token.IsCancellationRequested)
                    {
                        // Returning here still runs the finally block, so the list is cleared and
                        // the awaiter released.
                        return;
                    }

                    _reelMover.SubscribeCorrectAction(data);
                    _reelMover.SubscribeSlotStopAction(data);

                    await Wait(DelayBeforeStartNudging).WithCancellation(token);
                    _reelMover.StartMovingProcess(data);

                    // A fixed wait, not the stop event, decides when the next reel starts.
                    await Wait(NudgingDuration).WithCancellation(token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _iconEnumerator.SetNudgingActive(0, false);
                // Emptying the list lets the next spin's events start a fresh set of nudges.
                _movingData.Clear();
                awaiter.Release();
            }
        }

        private Task Wait(int duration) => GameTimer.Wait(duration, MachineEnvironment.SlotScene.GetFramePulse(), MachineEnvironment.CancellationTokenSource.Token);

        /// <summary>Starts a nudged reel again and, once it accelerated, brakes it on the nudge's icons.</summary>
        private class ReelMover : Slot175IconMovingComponent
        {
            public void SubscribeSlotStopAction(Slot175MovingData data)
            {
                // StopAction removes itself at the first stop, so handlers do not pile up from one
                // nudge to the next.
                ReelEngine.SlotsStoped += StopAction;

                void StopAction()
                {
                    ReelEngine.SlotsStoped -= StopAction;
                    IconEnumerator.SetNudgingActive(data.Reel, false);
                }
            }

            public void SubscribeCorrectAction(Slot175MovingData data)
            {
                ReelEngine.ReelAccelerated += CorrectAction;

                // The handler ignores the reel argument: the first acceleration after subscribing
                // corrects data.Reel, and the next one only unsubscribes.
                void CorrectAction(int reel)
                {
                    if (data.Corrected)
                    {
                        ReelEngine.ReelAccelerated -= CorrectAction;
                        return;
                    }

                    data.Corrected = true;
                    // The enumerator gets the reel's target icons before CorrectReel maps the
                    // moved indexes to them.
                    IconEnumerator.SetWinTapes(data.Reel, data.ReelIcons);
                    CorrectReel(data.Reel, data);
                }
            }

            public void StartMovingProcess(MovingData data)
            {
                IconEnumerator.SetNudgingActive(data.Reel, true);
                // The speed is Velocity times the direction: (0, 300) for 1 and (0, -300) for -1.
                ReelEngine.Start(data.Reel, Velocity * data.Direction, 30f);
            }
        }
    }
}
