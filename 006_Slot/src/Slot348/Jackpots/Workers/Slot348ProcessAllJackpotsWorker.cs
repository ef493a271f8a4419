/*
 * A worker that processes queued jackpot icons. It first disables the social jackpot anticipation,
 * then shows a popup for each queued icon id in queue order with a 1000 ms wait after each, and
 * finally clears the queue.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot348.Jackpots.Config;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot348.Jackpots.Workers
{
    public class Slot348ProcessAllJackpotsWorker : IWorker
    {
        private readonly Slot348JackpotDataQueue _jackpotDataQueue;
        private readonly ISlot348JackpotPopupManager _popupManager;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;
        private readonly IFramePulse _framePulse;

        public Slot348ProcessAllJackpotsWorker(
            ISocialJackpotItemAnticipationController socialJackpotController,
            Slot348JackpotDataQueue jackpotDataQueue, 
            ISlot348JackpotPopupManager popupManager)
        {
            _socialJackpotController = socialJackpotController;
            _jackpotDataQueue = jackpotDataQueue;
            _popupManager = popupManager;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _socialJackpotController.Disable();
            // This is the queue's live list, not a copy, so additions made during the loop are
            // visited because Count is re-read each iteration.
            var jackpots = _jackpotDataQueue.JackpotItems;
            if (!jackpots.IsNullOrEmpty())
            {
                for (var i = 0; i < jackpots.Count; i++)
                {
                    await _popupManager.ShowPopupAsync(jackpots[i], token);
                    // Waits 1000 ms of game time after each popup, including the last one.
                    await GameTimer.Wait(1000, _framePulse, token).WithCancellation(token);
                }
            }
            
            // Reached on an empty queue too, but skipped if an exception escapes the loop, leaving
            // the items queued.
            _jackpotDataQueue.Clear();
        }
    }
}
