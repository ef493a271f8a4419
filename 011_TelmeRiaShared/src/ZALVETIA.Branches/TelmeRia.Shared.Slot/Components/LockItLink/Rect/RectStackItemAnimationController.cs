/*
 * Drives the visual states of one rectangular stack item through its loaded resource bundle.
 * Initialize finds the bundle's "reel_holder" node and attaches the bundle root to the shared
 * stack holder. It must run before any action is requested, because every action posts
 * state-machine events to that node. Each action getter builds a fresh interval action that first
 * places the bundle or fills its reward text and then waits for the named state. Callers decide
 * when, and in what order, to play these actions.
 */
using TelmeRia.Slot.Components.DrawOrder;
using TelmeRia.Slot.Components.LockItLink.Config;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Actions.Timers;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using ReelsEngine;
using System.Collections.Generic;
using Monosyne.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Components.LockItLink.Rect
{
    class RectStackItemAnimationController : 
        IRectStackItemAnimationController
    {
        private readonly IReelsConfig _reelsConfig;
        private readonly ContainerNode _stackHolder;
        private ControlNode _reelHolder;

        private IDrawOrderController _drawOrderController;

        public IRectLockItLinkBoundle Boundle { get; }
        public AbstractNode BoundleRoot => Boundle.BoundleRoot;
        public RectLockItLinkStackItem Stack { get; }

        public RectStackItemAnimationController(
            IRectLockItLinkBoundle boundle,
            RectLockItLinkStackItem stackItem,
            IReelsConfig reelsConfig,
            ContainerNode stackHolder)
        {
            Stack = stackItem;
            _reelsConfig = reelsConfig;
            _stackHolder = stackHolder;
            Boundle = boundle;
            _drawOrderController = new DrawOrderController(BoundleRoot, 999);
        }

        public void Initialize()
        {
            _reelHolder = BoundleRoot.FindById<ControlNode>("reel_holder");
            _stackHolder.AddChild(BoundleRoot);
        }

        #region IStackItemAnimationController implementation

        private void SetPosition()
        {
            // Scales the stack's grid position by the symbol size, which puts the bundle over the
            // cell where the stack's bounds begin.
            var position = _reelsConfig.SymbolSize * Stack.Bounds.Position;
            BoundleRoot.TransformModel.Position = position;
        }

        private void SetReward()
        {
            // A bundle without a "result" text node simply shows no reward.
            var text = BoundleRoot.FindById<AbstractTextRendererNode>("result");
            if (text != null)
                text.TextRenderer.Text = Stack.Reward.ToShortenedString();
        }

        public AbstractIntervalAction GetAppearAction()
        {
            return new SequenceInterval(
                new FuncIntervalAction(SetPosition, true),
                _reelHolder.PostStateMachineEventAndWait("show"));
        }

        public AbstractIntervalAction GetDisappearAction()
        {
            return _reelHolder.PostStateMachineEventAndWait("hide");
        }

        public AbstractIntervalAction GetWinAction()
        {
            // Raises the bundle above its siblings for the win, sets the reward text alongside the
            // "win" state, and lowers the bundle again once that state finishes.
            return new SequenceInterval(
                new FuncIntervalAction(_drawOrderController.BringToFront, true),
            new ParallelInterval(
                new FuncIntervalAction(SetReward, true),
                _reelHolder.PostStateMachineEventAndWait("win")
            ),
            new FuncIntervalAction(_drawOrderController.ReturnToBack, true)
            );
        }

        public AbstractIntervalAction GetIdleAction()
        {
            // Only the idle action falls back to a zero-length action when posting the "static"
            // event yields no action.
            var waitForIdle = _reelHolder.PostStateMachineEventAndWait("static") ?? new EmptyIntervalAction(0);
            return new SequenceInterval(
               new FuncIntervalAction(SetPosition, true),
               waitForIdle
               );
        }

        public AbstractIntervalAction GetRestoreAction()
        {
            // Restore shows the reward directly in the "result" state, with no win sequence and no
            // change of draw order.
            return new SequenceInterval(
               new FuncIntervalAction(SetReward, true),
               _reelHolder.PostStateMachineEventAndWait("result")
               );
        }
        #endregion
    }
}
