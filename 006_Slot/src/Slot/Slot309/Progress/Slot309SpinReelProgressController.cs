/*
 * Drives the per-reel progress counters and the flying-star effects for the by-bet progress
 * feature. Scene nodes are looked up lazily on first use. When the bet changes, every counter is
 * reset and then jumps straight to static states. On an ordinary spin, stars fly from each
 * progress icon before the counters advance. Counts are taken from the current spin response's
 * by-bet feature entry that matches the bet. The returned task adds a delay equal to one counter
 * animation when progress is complete.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.API.Model.Machine.Features;
using Slots.Common.Utils;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot309.Progress
{
    public class Slot309SpinReelProgressController
    {
        protected readonly Lazy<ControlNode> StarsFlyObject;
        protected readonly Slot309ByBetProgressStateProvider ByBetProgressStateProvider;
        protected readonly Lazy<List<ControlNode>> ReelProgressCounterObjectList;
        protected readonly Lazy<ControlNode> ReelProgressObject;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        protected Task GetUpdateProgressDelayAsync(CancellationToken token)
        {
            return GameTimer.Wait(GetUpdateStateDuration, token: token);
        }

        /// <summary>
        /// This delay is the duration of the "first" state action on the first counter node,
        /// truncated to whole units.
        /// </summary>
        private int GetUpdateStateDuration => (int)ReelProgressCounterObjectList.Value.First().GetStateActionDuration("first");

        public Slot309SpinReelProgressController(
            ISlotSceneProvider slotSceneProvider,
            IResponseProvider<SpinResponse> responseProvider,
            Slot309ByBetProgressStateProvider byBetProgressStateProvider)
        {
            _responseProvider = responseProvider;
            ByBetProgressStateProvider = byBetProgressStateProvider;

            StarsFlyObject = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>("star_fly_anim"));

            ReelProgressObject = new Lazy<ControlNode>(() =>
                slotSceneProvider.SlotScene.FindById<ControlNode>("spin_reel_progress"));

            // The counters are sorted by Id because position in this list is used as the reel
            // index in SetReelsProgress.
            ReelProgressCounterObjectList =
                new Lazy<List<ControlNode>>(() => ReelProgressObject.Value.FindAllByPattern<ControlNode>("reel_progress_{0}")
                    .OrderBy(i => i.Id).ToList());
        }

        public virtual Task SetReelsByBetProgressAsync(IList<IconIndex> progressIcons, double bet, bool isBetChanged,
                                                       bool isCompleted, CancellationToken token)
        {
            // After a bet change the counters are switched "off" and no stars fly. Counters for
            // reels missing from the new bet's data stay off.
            if (isBetChanged)
            {
                ResetByBetProgress();
            }
            else
            {
                progressIcons.ForEach(i =>
                {
                    StartFlyStarsAnimations(i.Reel, i.Line);
                });
            }

            var response = _responseProvider.Current;
            var itemsOnReels = response.GetItemsOnReelsByBetFeature();

            // The feature entry is matched on exact equality of the double bet. If no entry
            // matches, the counters are left unchanged.
            var itemsByBet = itemsOnReels.SafeGetFirstOrDefault(i => i.BetValue == bet);

            if (itemsByBet != null)
            {
                itemsByBet.ItemsCountByReel.ForEach(i => SetReelsProgress(i.Key, i.Value, isBetChanged));
            }

            // When the progress is complete, the caller waits for the counter animation so that
            // later steps start after it.
            return isCompleted ? GetUpdateProgressDelayAsync(token) : Task.CompletedTask;
        }

        private void StartFlyStarsAnimations(int reel, int line)
        {
            StarsFlyObject.Value.FindById<ControlNode>($"star_fly_{reel}_{line}").PostStateMachineEvent("anim");
        }

        protected void SetReelsProgress(int reel, int value, bool isBetChanged)
        {
            var state = ByBetProgressStateProvider.GetProgressState(value);
            var staticStateName = $"{state}_static";
            // For example, if the provider returns "p3", a bet change posts "p3_static", while a
            // normal spin posts "p3".
            var stateName = isBetChanged ? staticStateName : state;

            var object_ = ReelProgressCounterObjectList.Value[reel];
            // A counter already showing the static version of the target state is left alone, so
            // it does not replay its animation.
            if (object_.GetCurrentStateId() == staticStateName)
                return;

            object_.PostStateMachineEvent(stateName);
        }

        public void SetEnabled(bool isEnabled)
        {
            var state = isEnabled ? "show" : "hide";

            ReelProgressObject.Value.PostStateMachineEvent(state);
        }

        public void ResetByBetProgress()
        {
            ReelProgressCounterObjectList.Value.ForEach(i => i.PostStateMachineEvent("off"));
        }
    }
}
