/*
 * Drives the "koko" character node's state machine. Three named conditions map to reaction
 * animations, and PerformAnimationAsync runs the first satisfied one. Other methods post
 * anticipation, idle, wheel-catch and multiplier states. Each method first checks whether the node
 * is disposed and then returns without posting. Async variants await the transition with the
 * caller's token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot321.Sounds;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot321.Character
{
    public class Slot321CharacterController
    {
        private const string CharacterId = "koko";
        
        /// <summary>
        /// Looked up by id on first access, so the slot scene must already be loaded when any
        /// method first runs.
        /// </summary>
        private readonly Lazy<ControlNode> _characterNode;
        private readonly Dictionary<ICondition, Func<CancellationToken, Task>> _animationMapping;
        
        public Slot321CharacterController(ISlotSceneProvider scene, IConditionProvider conditionProvider)
        {
            _characterNode = new Lazy<ControlNode>(() => scene.SlotScene.FindById<ControlNode>(CharacterId));
            var freeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFirstFreeSpins");
            var bananaFallsCondition = conditionProvider.GetCondition<ICondition>("HasBananaFall");
            var winLinesCondition = conditionProvider.GetCondition<ICondition>("HasWinLines");

            // Keys are condition instances; if two names resolved to the same instance, the later
            // entry would replace the earlier one.
            _animationMapping = new Dictionary<ICondition, Func<CancellationToken, Task>>
            {
                [freeSpinsCondition] = StartFreeSpinsWonAnimationAsync,
                [bananaFallsCondition] = StartBananaFallWonAnimationAsync,
                [winLinesCondition] = StartWinLinesAnimationAsync,
            };
        }

        /// <summary>
        /// When several conditions hold, the first satisfied entry in the dictionary's enumeration
        /// wins. When none holds, an already completed task is returned.
        /// </summary>
        public Task PerformAnimationAsync(CancellationToken token)
        {
            var action = _animationMapping
                .Where(x => x.Key.IsSatisfied())
                .Select(call => call.Value)
                .FirstOrDefault();

            return action == null ? Task.CompletedTask : action(token);
        }

        public Task StartWinLinesAnimationAsync(CancellationToken token)
        {
            // One of the AnimationWinLines names, as chosen by RandomElement.
            var animation = Slot321CharacterStates.AnimationWinLines.RandomElement();
            return ToStateAsync(animation, token);
        }

        public Task StartFreeSpinsWonAnimationAsync(CancellationToken token)
        {
            return ToStateAsync(Slot321CharacterStates.AnimationTriggerFreeSpins, token);
        }

        public Task StartBananaFallWonAnimationAsync(CancellationToken token)
        {
            var animation = Slot321CharacterStates.AnimationTriggerBananaFall.RandomElement();
            return ToStateAsync(animation, token);
        }

        /// <summary>
        /// Posts without awaiting and takes no token; the only guard is the disposed check.
        /// </summary>
        public void StartIdleAnimation()
        {
            if (_characterNode.Value.IsDisposed)
            {
                return;
            }
            
            var animation = Slot321CharacterStates.AnimationIdle.RandomElement();
            _characterNode.Value.PostStateMachineEvent(animation);
        }

        /// <summary>
        /// Posts the start only when the character is not already in the anticipation start or loop
        /// state, so repeated calls during anticipation don't restart it.
        /// </summary>
        public void TryStartAnticipationAnimation()
        {
            if (_characterNode.Value.IsDisposed)
            {
                return;
            }
            
            var state = _characterNode.Value.GetCurrentStateId();
            if (state != Slot321CharacterStates.AnimationAnticipatorStart && state != Slot321CharacterStates.AnimationAnticipatorLoop)
            {
                _characterNode.Value.PostStateMachineEvent(Slot321CharacterStates.AnimationAnticipatorStart);
            }
        }

        /// <summary>
        /// The stop state is played only from the anticipation start or loop state; in any other
        /// state an already completed task is returned.
        /// </summary>
        public Task TryStopAnticipationAnimationAsync(CancellationToken token)
        {
            if (_characterNode.Value.IsDisposed)
            {
                return Task.CompletedTask;
            }
            
            var state = _characterNode.Value.GetCurrentStateId();
            
            if (state != Slot321CharacterStates.AnimationAnticipatorStart && state != Slot321CharacterStates.AnimationAnticipatorLoop)
            {
                return Task.CompletedTask;
            }

            return ToStateAsync(Slot321CharacterStates.AnimationAnticipatorStop, token);
        }

        /// <summary>
        /// Idle is posted only from "static", so no idle event is posted while any other state is
        /// current.
        /// </summary>
        public void TryStartIdleAnimation()
        {
            if (_characterNode.Value.IsDisposed)
            {
                return;
            }
            
            var state = _characterNode.Value.GetCurrentStateId();
            if (state == "static")
            {
                StartIdleAnimation();
            }
        }

        public Task ShowWheelStartAnimationAsync(CancellationToken token)
        {
            return ToStateAsync(Slot321CharacterStates.AnimationWheelStart, token);
        }
        
        /// <summary>
        /// The index fills "catch_x{0}": 2 gives "catch_x2".
        /// </summary>
        public Task ShowWheelCatchAnimationAsync(int index, CancellationToken token)
        {
            var animation = string.Format(Slot321CharacterStates.AnimationWheelCatchFormat, index);
            return ToStateAsync(animation, token);
        }
        
        /// <summary>
        /// The multiplier fills "shot_x{0}_start": 3 gives "shot_x3_start".
        /// </summary>
        public Task ShowMultiplierStartAnimationAsync(int multiplier, CancellationToken token)
        {
            var animation = string.Format(Slot321CharacterStates.AnimationMultiplierShootStartFormat, multiplier);
            return ToStateAsync(animation, token);
        }
        
        public Task ShowMultiplierEndAnimationAsync(int multiplier, CancellationToken token)
        {
            var animation = string.Format(Slot321CharacterStates.AnimationMultiplierEndFormat, multiplier);
            return ToStateAsync(animation, token);
        }
        
        /// <summary>
        /// A cancelled token or a disposed node returns a completed task without posting. Otherwise
        /// the posted transition is wrapped with WithCancellation on the same token.
        /// </summary>
        private Task ToStateAsync(string state, CancellationToken token)
        {
            if (token.IsCancellationRequested || _characterNode.Value.IsDisposed)
            {
                return Task.CompletedTask;
            }

            return _characterNode.Value.PostStateMachineEventAsync(state, token).WithCancellation(token);
        }
    }
}
