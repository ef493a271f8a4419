/*
 * Slot component that turns a spin result's super stacks into stack animations. Load stores the
 * context. Initialize finds the placeholder node, builds a StackedAnimation and a
 * StackedAdditionAnim, and wires their start and end events. Entering MakeRequest aborts running
 * animations. Entering Idle, FreeSpin or EndOfFreeSpins starts animations for the current spin
 * result. StartAnimations sets superStacks to null after use, so a later state entry with the same
 * response starts nothing. Subclasses hook in through the virtual factory, CreateStack and the
 * start and end callbacks.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using System;
using Monosyne.Scene.Common;
using Monosyne;
using Slots.Common.API.Model.Machine;
using Slots.Common.Machines.Resources;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using Monosyne.Json.Serializers;
using System.Linq;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Scene.V3.Serializers;

namespace TelmeRia.Slot.Components.Stack
{
    internal class StackedAnimationComponent : SlotComponent
    {
        protected StackedAnimation _stackedAnimation;
        protected LoadContext _loadContext;
        protected Size _slotSize;
        protected StackedAdditionAnim _additionAnim;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;

        /// <summary>
        /// The subclass also uses this id to read the start position for its label.
        /// </summary>
        protected const string PLACEHOLDER_NAME = "stack_anim_pos";

        /// <summary>
        /// Raised once per finished stack, before the addition animation is stopped.
        /// </summary>
        public event Action OnAnimationEnded;

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _loadContext = context;
        }

        protected virtual StackedAnimation CreateStackedAnimation(Monosyne.Game game, IResourceFactory resourceFactory, ContainerNode placeholder, Size slotSize, Vector2D iconBounds)
        {
            return new StackedAnimation(resourceFactory, placeholder, iconBounds);
        }

        protected virtual StackedAdditionAnim CreateStackedAdditionAnimation(ReelEngine reelsEngine, List<int> wilds)
        {
            return new StackedAdditionAnim(reelsEngine, wilds);
        }

        public override void Initialize()
        {
            base.Initialize();
            // Any missing piece leaves _stackedAnimation null, so later spins start no stack
            // animations.
            if (_loadContext == null ||
                _loadContext.GameScene == null ||
                _loadContext.ReelsGame == null ||
                _loadContext.ReelsGame.ReelEngine == null ||
                _loadContext.ReelsGame.ReelEngine.ReelConfig == null)
            {
                return;
            }

            var placeholder = _loadContext.GameScene.FindById<ContainerNode>(PLACEHOLDER_NAME);

            if (placeholder != null)
            {
                // Width is the reel count and height the line count. CreateStack relies on the
                // width to split flat position numbers.
                _slotSize = new Size(
                    _loadContext.ReelsGame.ReelEngine.ReelConfig.ReelCount,
                    _loadContext.ReelsGame.ReelEngine.ReelConfig.LineCount);

                _stackedAnimation = CreateStackedAnimation(_loadContext.Game, _loadContext.ResourceFactory, placeholder, _slotSize, _loadContext.ReelsGame.ReelEngine.ReelConfig.SymbolSize);
                // The handlers are attached before any Start call, so every stack's start and end
                // reach the callbacks below.
                _stackedAnimation.AnimEnded += OnAnimEnded;
                _stackedAnimation.AnimStarted += OnAnimStarted;
                // The wild icon indices come from the slot parameters and are used to decide which
                // neighbouring icons animate.
                _additionAnim = CreateStackedAdditionAnimation(_loadContext.ReelsGame.ReelEngine, _loadContext.SlotParams.WildIcons.Select(x => x.IconIndex).ToList()); ;

            }
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.MakeRequest.Entering += OnSpin;
            GameStateMachine.Idle.Entering += OnSlotStop;
            GameStateMachine.FreeSpin.Entering += OnSlotStop;
            GameStateMachine.EndOfFreeSpins.Entering += OnSlotStop;
        }

        /// <summary>
        /// Detaches in the reverse order of Subscribe.
        /// </summary>
        public override void Unsubscribe()
        {
            GameStateMachine.EndOfFreeSpins.Entering -= OnSlotStop;
            GameStateMachine.FreeSpin.Entering -= OnSlotStop;
            GameStateMachine.Idle.Entering -= OnSlotStop;
            GameStateMachine.MakeRequest.Entering -= OnSpin;
            base.Unsubscribe();
        }

        /// <summary>
        /// After this, the null context makes OnSlotStop return early.
        /// </summary>
        public override void Unload(LoadContext context)
        {
            if (_stackedAnimation != null)
            {
                _stackedAnimation.AnimEnded -= OnAnimEnded;
                _stackedAnimation.AnimStarted -= OnAnimStarted;
            }
            _loadContext = null;
        }

        /// <summary>
        /// Runs on entering Idle, FreeSpin or EndOfFreeSpins, and only when a spin result is
        /// available.
        /// </summary>
        protected void OnSlotStop()
        {
            if (_loadContext == null ||
                _loadContext.ResponseWrapper == null ||
                _loadContext.ResponseWrapper.SpinResult == null)
            {
                return;
            }
            StartAnimations(_loadContext.ResponseWrapper.SpinResult);
        }

        /// <summary>
        /// Stops still-running stack animations when the next request begins.
        /// </summary>
        private void OnSpin()
        {
            if (_stackedAnimation != null)
            {
                _stackedAnimation.Abort();
            }
        }

        /// <summary>
        /// Server positions are flat cell numbers, read row by row with a row length equal to the
        /// reel count. The first number is the top-left cell, and the first break in a consecutive
        /// run gives the stack's width. With 5 reels, positions [6,7,8,11,12,13] start at column 1,
        /// row 1 and break at index 3, giving size 3x2.
        /// </summary>
        protected virtual Stack CreateStack(SuperStack servStack)
        {
            var stack = new Stack();
            var leftSuperIconIndex = servStack.positions.First();
            stack.FirstIconPos.Width = leftSuperIconIndex % _slotSize.Width;
            stack.FirstIconPos.Height = leftSuperIconIndex / _slotSize.Width;

            var jumpIconIndex = 0;

            for (int i = 1; i < servStack.positions.Count; i++)
            {
                if (servStack.positions[i] - 1 != servStack.positions[i - 1])
                {
                    jumpIconIndex = i;
                    break;
                }
            }

            // With no break, the width is capped at the reel count. For example, [0..9] with 5
            // reels gives 5x2, and [6,7,8] gives 3x1.
            if (jumpIconIndex == 0)
            {
                jumpIconIndex = Math.Min(servStack.positions.Count, _slotSize.Width);
            }

            stack.Size = new Size(jumpIconIndex, servStack.positions.Count / jumpIconIndex);

            stack.IconId = servStack.leadIconId;
            // Stacks without a multiplier get 1.
            stack.Multiplier = servStack.withMultiplier ? servStack.multiplier : 1;
            return stack;
        }

        /// <summary>
        /// Returns true if at least one stack started, and false when there are no super stacks.
        /// </summary>
        public virtual bool StartAnimations(SpinResult response)
        {
            if (response.superStacks == null)
                return false;

            if (_additionAnim != null)
            {
                _additionAnim.SetLastResponse(response);
            }

            bool started = false;

            foreach (var superStack in response.superStacks)
            {
                // Checked inside the loop, so without an animator the stacks are still consumed
                // below but none start.
                if (_stackedAnimation == null)
                    break;
                var stack = CreateStack(superStack);
                started |= _stackedAnimation.Start(stack);
            }

            // Clearing the list on the shared response keeps repeated state entries from replaying
            // the same stacks.
            response.superStacks = null;

            return started;
        }

        protected virtual void OnAnimStarted(Stack stack)
        {
            if (_additionAnim != null)
            {
                _additionAnim.OnAnimStarted(stack);
            }
        }

        protected virtual void OnAnimEnded(Stack stack)
        {
            if (OnAnimationEnded != null) OnAnimationEnded.Invoke();
            if (_additionAnim != null)
            {
                _additionAnim.OnAnimEnded(stack);
            }
        }

        public override void Dispose()
        {
            if (_stackedAnimation != null)
            {
                _stackedAnimation.Dispose();
                _stackedAnimation = null;
            }

            if (_additionAnim != null)
            {
                _additionAnim.Dispose();
                _additionAnim = null;
            }

            base.Dispose();
        }
    }
}
