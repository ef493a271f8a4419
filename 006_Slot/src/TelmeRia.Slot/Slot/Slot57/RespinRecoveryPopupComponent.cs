/*
 * Shows a rescue popup when the game state machine enters RespinRecovery with a collapsing
 * response, then resumes the machine once the popup's awaiter completes. Before the popup,
 * previously collapsed icon positions are added as a win line to the InitGame-to-RespinRecovery
 * transition's response. The progressive states choose between free-fall and free-spins text.
 * Subscribe and Unsubscribe pair the handler on the same state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotCommon.Slot57;
using TelmeRia.Slot.SlotCommon.Slot57.Transitions;
using TelmeRia.Slot.Components;
using Slots.Common;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot57
{
    internal class RespinRecoveryPopupComponent : SlotComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        public RespinRecoveryPopupComponent(IGameStateMachine<SpinResponse> stateMachine)
        {
            _stateMachine = stateMachine;
        }
        
        public override void Subscribe()
        {
            base.Subscribe();

            _stateMachine.GetResponseState("RespinRecovery")
                .ParamedEntering += OnRespinRecoveryParamedEntering;
        }

        private void OnRespinRecoveryParamedEntering(SpinResponse current, SpinResponse previous)
        {
            OnRespinRecovery(current);
        }

        /// <summary>
        /// Detaches from the same RespinRecovery state before the base teardown.
        /// </summary>
        public override void Unsubscribe()
        {
            _stateMachine.GetResponseState("RespinRecovery")
                .ParamedEntering -= OnRespinRecoveryParamedEntering;
            base.Unsubscribe();
        }

        /// <summary>
        /// As async void, the caller cannot await it, and Resume is reached only after the
        /// awaiter's task completes.
        /// </summary>
        protected virtual async void OnRespinRecovery(SpinResponse response)
        {
            // A non-collapsing response shows nothing and does not resume the machine here.
            if (!response.IsCollapsing)
                return;

            var waiter = new Awaiter();
            string title;

            IEnumerable<string> msgs = new[]
            {
                "",
                "",
                ""
            };

            var buttons = new[] {"Play"};

            // Direct cast: a non-null value that is not a List<CollapsedIcon> throws, while null
            // passes through and skips the win-line step.
            List<CollapsedIcon> previousIcons =
                (List<CollapsedIcon>) _stateMachine.GetTransition<InitToRespinRecovery<SpinResponse>>("InitGame",
                    "RespinRecovery").CurrentResponse.PreviousCollapsedIcons;

            List<ProgressiveState> progressiveStates = (List<ProgressiveState>) response.ProgressiveStates;

            if (previousIcons != null && previousIcons.Count > 0)
            {
                // One line whose icon indexes are the positionOnReel values in recorded order; for
                // example, icons at 1 and 4 give IconsIndexes [1,4].
                var iconIndices = previousIcons.Select(p => p.positionOnReel);
                var line = new Line {IconsIndexes = new List<int>(iconIndices)};

                _stateMachine.GetTransition<InitToRespinRecovery<SpinResponse>>("InitGame",
                    "RespinRecovery").CurrentResponse.WinLines.Add(line);
            }

            var buyFeatureId = -1;

            if (progressiveStates != null)
            {
                // An entry with isActive overrides one with active. With neither, buyFeatureId
                // stays -1 and the free-spins text is used.
                var featureOn =
                    progressiveStates.FirstOrDefault(p => p.active);
                var featureInSpin =
                    progressiveStates.FirstOrDefault(p => p.isActive);
                if (featureOn != null)
                {
                    buyFeatureId = featureOn.id;
                }

                if (featureInSpin != null)
                {
                    buyFeatureId = featureInSpin.id;
                }

                // Only an id of 1 picks the free-fall text. Example: states {id 2, active} and {id
                // 1, isActive} yield 1.
                if (buyFeatureId == 1)
                {
                    title = "Free Fall Rescue!";
                    msgs = new[]
                    {
                        "Oops! Your spin ended while the reels were free falling.",
                        "Your previous wins have already been added to your balance.",
                        "Click PLAY to continue your spin."
                    };
                }
                else
                {
                    title = "Free Spins Bonus Rescue!";
                    msgs = new[]
                    {
                        "Oops! Your Free Spins Bonus ended unexpectedly.",
                        "Your previous wins have already been added to your balance.",
                        "Click PLAY to continue your spin."
                    };
                }
            }
            else
            {
                // Without progressive states, the free-fall text is shown.
                title = "Free Fall Rescue!";
                msgs = new[]
                {
                    "Oops! Your spin ended while the reels were free falling.",
                    "Your previous wins have already been added to your balance.",
                    "Click PLAY to continue your spin."
                };
            }

            // AddRef comes before the popup is sent with this awaiter, and the machine resumes
            // only when the awaiter's Task completes.
            waiter.AddRef();

            MachineEnvironment.EventAggregator.SendMessage<SlotEvents.PopupIsOpened>();
            MachineEnvironment.EventAggregator.SendMessage(new SlotEvents.ShowGenericPopup(waiter, title, msgs, buttons));

            await waiter.Task;

            (_stateMachine as IGameStateMachine).Resume();
        }
    }
}
