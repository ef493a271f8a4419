/*
 * Plays the pet's mood animations on a spine root state machine and mirrors some of them on a
 * separate sound state machine. Each mood maps to a short list of state names. SetMoodStateAsync
 * skips the change when the pet already shows the first of them; otherwise SetStateInternal walks
 * the list, awaiting one-shot animations and ending on a looping state. Sleep is read from the
 * active child states of the spine root, and a sleeping pet that gets hungry plays the
 * sleep-to-feed transition before feeding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Pet;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UI.UserInterface.PetCommon
{
    public class PetAnimationsCollection
    {
        /// <summary>
        /// Moods missing from this table, such as GREAT, are ignored by both SetMoodStateAsync and
        /// SetStateInternal.
        /// </summary>
        private readonly Dictionary<PetMood, List<string>> _petSpineRootStates = new Dictionary<PetMood, List<string>>
        {
            { PetMood.HAPPY, new List<string> { "happy", "idle_repeat" } },
            { PetMood.NORMAL, new List<string> { "idle_repeat" } },
            { PetMood.SLEEP, new List<string> { "sleep_idle_repeat" } },
            { PetMood.HUNGRY, new List<string> { "feed" } },
            { PetMood.SAD, new List<string> { "sad", "idle_repeat" } },
        };

        private readonly ControlNode _petSpineRoot;
        private readonly ControlNode _soundStates;

        public bool IsSleeping
        {
            get { return GetActiveState("sleep_idle_repeat") || GetActiveState("sleep"); }
        }

        public PetAnimationsCollection(ControlNode petSpineRoot, ControlNode soundStates)
        {
            _petSpineRoot = petSpineRoot;
            _soundStates = soundStates;
        }

        public async Task SetMoodStateAsync(PetMood mood, CancellationToken token)
        {
            if (!_petSpineRootStates.ContainsKey(mood))
            {
                return;
            }

            // Expects the spine machine to have an active state with at least one active child.
            // That child's id is what gets compared with the mood's first state.
            var currentState = _petSpineRoot.StateMachine.GetActiveStates()[0].GetActiveStates()[0].Id;
            // Used only for the comparison below: a sleeping, hungry pet is compared against
            // sleep_2_feed rather than feed.
            var newState = mood == PetMood.HUNGRY && IsSleeping
                ? new List<string> { "sleep_2_feed", "feed" }
                : _petSpineRootStates[mood];

            // Example: mood NORMAL while the active child is idle_repeat compares idle_repeat with
            // idle_repeat, so nothing is posted.
            if (currentState == newState.FirstOrDefault())
            {
                return;
            }

            await SetStateInternal(mood, token);

            // Example: SAD from idle_repeat awaits sad, posts idle_repeat, and then re-posts a
            // ParamEvent carrying the previous id, idle_repeat.
            if (new[] { "idle_repeat", "sleep_idle_repeat", "idle", "sleep" }.Contains(currentState))
            {
                if (IsHappyMood(mood) || mood == PetMood.SAD)
                {
                    _petSpineRoot.PostToStateMachine(new ParamEvent<string>(currentState));
                }
            }
        }

        public void IdleRepeatAnimation()
        {
            _petSpineRoot.PostStateMachineEvent("idle_repeat");
        }

        private async Task SetStateInternal(PetMood mood, CancellationToken token)
        {
            if (!_petSpineRootStates.ContainsKey(mood))
            {
                return;
            }

            // Every case except default returns, so the loop only moves on after a state handled
            // by default; for SAD that state is sad, awaited before idle_repeat is posted. For
            // HAPPY, the happy case posts idle_repeat itself and returns, so the list's second
            // entry is not reached.
            foreach (var state in _petSpineRootStates[mood])
            {
                // Cancellation is checked only between steps; a step that is already awaiting is
                // given the token directly.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                switch (state)
                {
                    case "feed":
                        if (IsSleeping)
                        {
                            await SleepToFeedAnimationAsync(token);
                            await FeedAnimationAsync(token);
                        }
                        else
                        {
                            await FeedAnimationAsync(token);
                        }

                        return;
                    case "idle_repeat":
                        _petSpineRoot.PostStateMachineEvent("idle_repeat");
                        return;
                    case "sleep_idle_repeat":
                        _petSpineRoot.PostStateMachineEvent("sleep_idle_repeat");
                        // The sleep loop also switches the sound machine to its sleep state.
                        _soundStates.PostStateMachineEvent("sleep");
                        return;
                    case "happy":
                        await HappyAnimationAsync(token);
                        _petSpineRoot.PostStateMachineEvent("idle_repeat");
                        return;
                    default:
                        await _petSpineRoot.PostStateMachineEventAsync(state, token).WithCancellation(token);
                        break;
                }
            }
        }

        private Task SleepToFeedAnimationAsync(CancellationToken token)
        {
            // The sound event is sent first and not awaited; only the spine animation's task is
            // returned.
            _soundStates.PostStateMachineEvent("sleepToFeed");

            return _petSpineRoot.PostStateMachineEventAsync("sleep_2_feed", token).WithCancellation(token);
        }

        private Task FeedAnimationAsync(CancellationToken token)
        {
            _soundStates.PostStateMachineEvent("feed");

            return _petSpineRoot.PostStateMachineEventAsync("feed", token).WithCancellation(token);
        }

        private Task HappyAnimationAsync(CancellationToken token)
        {
            _soundStates.PostStateMachineEvent("happy");

            return _petSpineRoot.PostStateMachineEventAsync("happy", token).WithCancellation(token);
        }

        private static bool IsHappyMood(PetMood mood)
        {
            return mood == PetMood.HAPPY ||
                   mood == PetMood.GREAT ||
                   mood == PetMood.HAPPY_DUST ||
                   mood == PetMood.GREAT_DUST ||
                   mood == PetMood.HAPPY_GREAT ||
                   mood == PetMood.EXCITED ||
                   mood == PetMood.SUPER_HAPPY;
        }

        private bool GetActiveState(string stateId)
        {
            // True when any active child of the first active spine state has this id.
            return _petSpineRoot.StateMachine.GetActiveStates()[0].GetActiveStates().Any(state => state.Id == stateId);
        }
    }
}
