/*
 * Adds a multiplier label to stack animations whose server stack carries a multiplier. CreateStack
 * records each such stack's multiplier. OnAnimStarted moves the shared "multiplier" node past the
 * stack, shows it and posts an "x{n}" state. OnAnimEnded hides the node and forgets the stack.
 * Initialize reads the symbol size and the placeholder's position that this placement needs.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Threading;

namespace TelmeRia.Slot.Components.Stack
{
    class MultiplierStackedAnimComponent : StackedAnimationComponent
    {
        const string MULTIPLIER_NAME = "multiplier";

        /// <summary>
        /// Keyed by the Stack instance built in CreateStack. Lookups in the animation callbacks
        /// match only because the same object is passed back through them.
        /// </summary>
        Dictionary<Stack, int> _stackedMultipliers = new Dictionary<Stack, int>();
        ControlNode _multiplier;
        Vector2D _iconBounds;
        Vector2D _startPosition;

        public override void Initialize()
        {
            base.Initialize();
            if (_loadContext != null)
            {
                if (_loadContext.ReelsGame != null &&
                    _loadContext.ReelsGame.ReelEngine != null &&
                    _loadContext.ReelsGame.ReelEngine.ReelConfig != null)
                {
                    _iconBounds = _loadContext.ReelsGame.ReelEngine.ReelConfig.SymbolSize;
                }

                var gameScene = _loadContext.GameScene;
                if (gameScene != null)
                {
                    _multiplier = gameScene.FindById<ControlNode>(MULTIPLIER_NAME);
                    var isStackPos = gameScene.FindById<AbstractNode>(PLACEHOLDER_NAME);
                    // The placeholder's local position is the origin for placing the label.
                    if (isStackPos != null) _startPosition = isStackPos.TransformModel.Position;
                }
            }
        }

        protected override Stack CreateStack(SuperStack servStack)
        {
            Stack stack = base.CreateStack(servStack);
            if (servStack.withMultiplier)
                _stackedMultipliers.Add(stack, servStack.multiplier);
            return stack;
        }

        protected override void OnAnimStarted(Stack stack)
        {
            base.OnAnimStarted(stack);

            // Without the label node nothing is shown, and the stack's entry is removed only in
            // OnAnimEnded.
            if (_multiplier == null) return;

            int multiplier;
            if (_stackedMultipliers.TryGetValue(stack, out multiplier))
            {
                // The grid cell just past the stack's lower-right corner. For example, a stack
                // starting at column 1, row 0 with size 3x2 gives (4, 2).
                Vector2D stackSize = new Vector2D(stack.FirstIconPos.Width + stack.Size.Width,
                    stack.FirstIconPos.Height + stack.Size.Height);
                // Offsets from the placeholder position by that cell, scaled by the symbol size.
                _multiplier.TransformModel.Position = _startPosition + _iconBounds * stackSize;
                _multiplier.Visible = true;
                // A multiplier of 3 posts "x3". The call is not awaited.
                _multiplier.PostStateMachineEventAsync($"x{multiplier}", CancellationToken.None);
            }
        }

        protected override void OnAnimEnded(Stack stack)
        {
            base.OnAnimEnded(stack);
            if (_multiplier != null)
            {
                _multiplier.Visible = false;
            }

            // Runs whether or not the stack had a multiplier. Removing a missing key does nothing.
            _stackedMultipliers.Remove(stack);
        }

        public override void Dispose()
        {
            base.Dispose();
            _multiplier = null;
            _stackedMultipliers = null;
        }
    }
}
