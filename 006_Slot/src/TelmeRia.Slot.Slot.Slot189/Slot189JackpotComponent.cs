/*
 * Runs on each entry into the stop state and treats the ids of progressive states that carry
 * checkpoints as won. For every configured jackpot position i, it resets the "any_jackpot_i_win"
 * and "any_jackpot_i_win_darkness" controls to "default". When that position's id was won, it then
 * posts "show" to them. Controls missing from the scene are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189
{
    /// <summary>
    /// The jackpot progressives of slot 189 (the config's jackpot progressive ids) won in its respins: when a spin's
    /// response carries the progressive state of one of them with its win checkpoints, the panel's item of that jackpot
    /// plays its win animations (as Slot137/Slot119's jackpot panels do: "default", then "show"); the others go back to "default".
    /// </summary>
    public class Slot189JackpotComponent : EnvironmentComponent
    {
        private const string JackpotHolderId = "jackpot";
        private const string JackpotNamePattern = "any_jackpot_{0}";

        /// <summary>
        /// A position in this list is the suffix of its panel item. The list comes from the
        /// constructor, so its order must match the scene's item numbering.
        /// </summary>
        protected readonly IList<int> JackpotProgressiveIds;
        protected readonly Slot189Config Config;
        protected readonly IGameStateMachine<SpinResponse> StateMachine;

        public Slot189JackpotComponent(IList<int> jackpotProgressiveIds, Slot189Config config, IGameStateMachine<SpinResponse> stateMachine)
        {
            JackpotProgressiveIds = jackpotProgressiveIds;
            Config = config;
            StateMachine = stateMachine;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.Stop.ParamedEntered += OnStopEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.Stop.ParamedEntered -= OnStopEntered;
            }

            base.Unsubscribe();
        }

        private void OnStopEntered(SpinResponse current, SpinResponse previous)
        {
            // The injected state machine's response holder is preferred, and the stop event's own
            // response is used only when the holder has none.
            var response = StateMachine.ResponseHolder.Current ?? current;
            // A state counts as won whenever its checkpoints are not null, even if the list is
            // empty.
            var wonIds = response?.ProgressiveStates?.OfType<ProgressiveState>()
                                  .Where(state => state.checkpoints != null)
                                  .Select(state => state.id)
                                  .ToList();
            // With nothing won, the method returns before touching the panel, so controls left in
            // "show" by an earlier spin stay as they are.
            if (wonIds == null || wonIds.Count == 0)
            {
                return;
            }

            var jackpotHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>(JackpotHolderId);
            if (jackpotHolder == null)
            {
                return;
            }

            for (var i = 0; i < JackpotProgressiveIds.Count; i++)
            {
                var name = string.Format(JackpotNamePattern, i);
                // Example: with ids {4, 6} and won {6}, item 0 only goes to "default", while item
                // 1 goes to "default" and then "show".
                var won = wonIds.Contains(JackpotProgressiveIds[i]);
                foreach (var animation in new[] { name + "_win", name + "_win_darkness" }
                             .Select(id => jackpotHolder.FindById<ControlNode>(id))
                             .Where(node => node != null))
                {
                    // "default" is posted to every item first, so a jackpot that was showing from
                    // an earlier win but is not won now returns to its idle state.
                    animation.PostStateMachineEvent("default");
                    if (won)
                    {
                        animation.PostStateMachineEvent("show");
                    }
                }
            }
        }
    }
}
