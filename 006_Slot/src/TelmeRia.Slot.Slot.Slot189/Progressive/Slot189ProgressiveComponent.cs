/*
 * Keeps the jackpot panel's prize texts in step with the server's progressive states. Leaving the
 * init game state refreshes them from the last response, and each entry into the stop state
 * refreshes them from that spin's current response. Both paths go through UpdatePrizePools. It
 * matches each configured jackpot id, by its position i, to the scene item "any_jackpot_i" and
 * writes that progressive's coin prize pool, shortened, into the item's text node.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.SlotCommon.Slot189;

namespace TelmeRia.Slot.Slot.Slot189.Progressive
{
    /// <summary>
    /// The progressive of slot 189 (placed after the free spins animation): the jackpot panel shows the prize pool of each
    /// of the config's jackpot progressives, as the start game and each spin's progressive states give it.
    /// </summary>
    public class Slot189ProgressiveComponent : EnvironmentComponent
    {
        /// <summary>
        /// The holder is looked up by this id on every update rather than cached, so a scene
        /// without it simply gets no updates.
        /// </summary>
        private const string JackpotHolderId = "jackpot";
        private const string JackpotNamePattern = "any_jackpot_{0}";
        private const string JackpotTextId = "digital_txt";

        private readonly Slot189Config _config;

        public Slot189ProgressiveComponent(Slot189Config config)
        {
            _config = config;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Exited += OnInitGameExited;
            GameStateMachine.Stop.ParamedEntered += OnStopEntered;
        }

        public override void Unsubscribe()
        {
            if (GameStateMachine != null)
            {
                GameStateMachine.InitGame.Exited -= OnInitGameExited;
                GameStateMachine.Stop.ParamedEntered -= OnStopEntered;
            }

            base.Unsubscribe();
        }

        private void OnInitGameExited()
        {
            UpdatePrizePools(LastResponse);
        }

        private void OnStopEntered(SpinResponse current, SpinResponse previous)
        {
            UpdatePrizePools(current);
        }

        private void UpdatePrizePools(SpinResponse response)
        {
            // A null response or null state list becomes an empty list, so no state matches and
            // every text keeps its current value.
            var states = response?.ProgressiveStates?.OfType<ProgressiveState>().ToList() ?? new List<ProgressiveState>();
            var jackpotHolder = MachineEnvironment.SlotScene.FindById<ContainerNode>(JackpotHolderId);
            if (jackpotHolder == null)
            {
                return;
            }

            var jackpotIds = _config.Progressive.JackpotProgressiveIds;
            for (var i = 0; i < jackpotIds.Length; i++)
            {
                // The config position picks the panel item: with ids {7, 9}, the state with id 9
                // is written to "any_jackpot_1". If two states share an id, the first one is used.
                var state = states.FirstOrDefault(s => s.id == jackpotIds[i]);
                var text = jackpotHolder.FindById<AbstractNode>(string.Format(JackpotNamePattern, i))
                                        ?.FindById<AbstractTextRendererNode>(JackpotTextId);
                // A jackpot that has no state in this response, or no text node, keeps the text it
                // showed before.
                if (state != null && text != null)
                {
                    text.TextRenderer.Text = state.coinsPrizePool.ToShortenedStringEx();
                }
            }
        }
    }
}
