/*
 * Animates one reusable node flying in a straight line between two points over a fixed time, while
 * a text line shows the amount being collected. Each UpdateItemBalance call ends any flight still
 * running before it starts a new one. The completion callback is kept so that it runs once, either
 * when the move action ends or when the flight is cut short or disposed.
 */
using System;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Actions.Move;
using Monosyne.Renderers;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot185.FarmMarket
{
    public class CollectStoreItemBalanceUpdateAnimator : IDisposable
    {
        private readonly IFramePulse _framePulse;
        private readonly ControlNode _flyingItem;
        private readonly ITextRenderer _collectAmountTextLine;
        private readonly int _flightTimeMs;

        private Action onEndAction;
        private ActionActivator _actionActivator;

        public CollectStoreItemBalanceUpdateAnimator(
            IFramePulse framePulse,
            ControlNode flyingItem,
            ITextRenderer collectAmountTextLine,
            int flightTimeMs)
        {
            _framePulse = framePulse;
            _flyingItem = flyingItem;
            _collectAmountTextLine = collectAmountTextLine;
            _flightTimeMs = flightTimeMs;
        }

        public void UpdateItemBalance(
            int collectAmount,
            string flyItemStartStateName,
            Vector2D startFlyPosition,
            Vector2D endFlyPosition,
            Action onEndAction)
        {
            // Runs before the new callback is stored, so an interrupted flight fires its own
            // callback and not the new one.
            FinishFlyAnimation();
            this.onEndAction = onEndAction;
            // Both points are mapped through the inverse of the parent's transform before they are
            // used as the item's Position, which is set relative to that parent.
            startFlyPosition = _flyingItem.Parent.TransformModel.InvertTransformVector(ref startFlyPosition);
            endFlyPosition = _flyingItem.Parent.TransformModel.InvertTransformVector(ref endFlyPosition);

            _collectAmountTextLine.Text = collectAmount.ToString();
            _flyingItem.TransformModel.Position = startFlyPosition;
            _actionActivator = new ActionActivator(
                _framePulse,
                new MoveToPosition(_flyingItem, endFlyPosition, _flightTimeMs)
                    .WithInterpolateFunction(Vector2D.LinearInterpolation));
            _actionActivator.Ended += FinishFlyAnimation;
            _actionActivator.Start();
            _flyingItem.PostStateMachineEvent(flyItemStartStateName);
        }

        public void Dispose()
        {
            FinishFlyAnimation();
        }

        private void FinishFlyAnimation()
        {
            if (_actionActivator != null)
            {
                // Unhooked before End() so that, if End raises Ended, this method is not entered
                // again during cleanup.
                _actionActivator.Ended -= FinishFlyAnimation;
                _actionActivator.End();
                _actionActivator = null;
            }

            if (onEndAction != null)
            {
                onEndAction.Invoke();
                // Cleared after the call so the same callback cannot fire a second time.
                onEndAction = null;
            }
        }
    }
}
