/*
 * Moves one node along a straight line from a second node's position to a third's over a given
 * number of milliseconds, as an interpolating interval action over Vector2D.
 */
using TelmeRia.Core;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Events;
using Monosyne.Scene.V3.FSM;
using Monosyne.Scene.V3.Services;
using Monosyne.Scene.V3.Widgets;
using System.Linq;

namespace ZALVETIA.Common.UI.UserInterface.ExternalBonusGame.Bonus281
{
    public class BonusFlyAction : Monosyne.Actions.Interval.InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _source;
        private readonly AbstractNode _from;
        private readonly AbstractNode _to;
        public BonusFlyAction(AbstractNode source, AbstractNode from, AbstractNode to, int duration)
        {
            _source = source;
            _from = from;
            _to = to;
            DurationInMilliseconds = duration;
            InterpolateFunction = Vector2D.LinearInterpolation;
            ValueChange += OnValueChanged;
        }

        private void OnValueChanged(Vector2D position)
        {
            // Each interpolated value is written straight to the moving node's position.
            _source.TransformModel.Position = position;
        }

        /// <summary>
        /// Positions are read when the action begins, not when it is built, so endpoints that moved
        /// in between are used; the source is first placed on from, which also makes StartValue
        /// equal from's position.
        /// </summary>
        public override void Begin()
        {
            _source.TransformModel.Position = _from.TransformModel.Position;
            StartValue = _source.TransformModel.Position;
            EndValue = _to.TransformModel.Position;
            base.Begin();
        }
    }
}
