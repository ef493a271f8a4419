/*
 * Keeps two stacks of reusable Slot205 reel animation controls, one for jackpot controls and one
 * for multiplier controls. Controls freed after a spin are reused rather than recreated. Get
 * methods pop the most recently freed control, or create one through the control factory when the
 * stack is empty. Free methods push controls back. Each stack is guarded by locking on the stack
 * itself, and the two locks are independent.
 */
using System.Collections.Generic;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;
using TelmeRia.Slot.Slot.Slot205.Bugs.Animations.Jackpot;

namespace TelmeRia.Slot.Slot.Slot205.Bugs.Animations
{
    public class Slot205ReelAnimationsPool
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Stack<Slot205JackpotAnimationControl> _jackpotAnimationsStack;
        private readonly Stack<Slot205MultiplierAnimationControl> _multiplierAnimationsStack;

        public Slot205ReelAnimationsPool(ISlotUiControlFactory controlFactory, int capacity)
        {
            _controlFactory = controlFactory;
            // The capacity only sizes the stacks initially; they grow past it as controls are
            // freed.
            _jackpotAnimationsStack = new Stack<Slot205JackpotAnimationControl>(capacity);
            _multiplierAnimationsStack = new Stack<Slot205MultiplierAnimationControl>(capacity);
        }

        public Slot205JackpotAnimationControl GetJackpotAnimation()
        {
            lock (_jackpotAnimationsStack)
            {
                if (_jackpotAnimationsStack.Count > 0)
                {
                    return _jackpotAnimationsStack.Pop();
                }
            }

            // Creation happens outside the lock, only when the stack was empty at the check.
            return _controlFactory.CreateAndInitialize<Slot205JackpotAnimationControl>();
        }

        /// <summary>
        /// Each control must be freed once; a second push puts the same control in the stack twice,
        /// and it can then be handed out twice.
        /// </summary>
        public void FreeJackpotAnimation(Slot205JackpotAnimationControl animation)
        {
            lock (_jackpotAnimationsStack)
            {
                _jackpotAnimationsStack.Push(animation);
            }
        }

        /// <summary>
        /// Pushes the whole list under one lock, so the last element ends on top and is the first
        /// handed out again.
        /// </summary>
        public void FreeJackpotAnimations(IReadOnlyList<Slot205JackpotAnimationControl> animations)
        {
            lock (_jackpotAnimationsStack)
            {
                foreach (Slot205JackpotAnimationControl animation in animations)
                {
                    _jackpotAnimationsStack.Push(animation);
                }
            }
        }

        public Slot205MultiplierAnimationControl GetMultiplierAnimation()
        {
            lock (_multiplierAnimationsStack)
            {
                if (_multiplierAnimationsStack.Count > 0)
                {
                    return _multiplierAnimationsStack.Pop();
                }
            }

            return _controlFactory.CreateAndInitialize<Slot205MultiplierAnimationControl>();
        }

        public void FreeMultiplierAnimation(Slot205MultiplierAnimationControl animation)
        {
            lock (_multiplierAnimationsStack)
            {
                _multiplierAnimationsStack.Push(animation);
            }
        }

        public void FreeMultiplierAnimations(IReadOnlyList<Slot205MultiplierAnimationControl> animations)
        {
            lock (_multiplierAnimationsStack)
            {
                foreach (Slot205MultiplierAnimationControl animation in animations)
                {
                    _multiplierAnimationsStack.Push(animation);
                }
            }
        }

        /// <summary>
        /// Disposes only the controls sitting in the stacks; controls that were handed out and not
        /// freed are left to their holder.
        /// </summary>
        public void Dispose()
        {
            lock (_jackpotAnimationsStack)
            {
                _jackpotAnimationsStack.ForEach(animation => animation.Dispose());
                _jackpotAnimationsStack.Clear();
            }

            lock (_multiplierAnimationsStack)
            {
                _multiplierAnimationsStack.ForEach(animation => animation.Dispose());
                _multiplierAnimationsStack.Clear();
            }
        }
    }
}
