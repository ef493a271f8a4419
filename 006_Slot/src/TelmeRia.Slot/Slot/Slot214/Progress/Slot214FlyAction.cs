using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot214.Progress
{
    /// <summary>
    /// An interval action that moves a node in a straight line from one node's position to
    /// another's over a given number of milliseconds. Each interpolated value is written directly
    /// to the moving node's position.
    /// </summary>
    internal class Slot214FlyAction : InterpolateIntervalAction<Vector2D>
    {
        private readonly AbstractNode _source;
        private readonly AbstractNode _from;
        private readonly AbstractNode _to;

        public Slot214FlyAction(AbstractNode source, AbstractNode from, AbstractNode to, int duration)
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
            _source.TransformModel.Position = position;
        }

        /// <summary>
        /// Positions are read when the action begins, not at construction, so the path uses where
        /// the from and to nodes are at that moment. The source is snapped to the start first so
        /// its first frame does not jump.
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
