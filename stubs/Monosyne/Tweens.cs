// Stand-in for Monosyne's easing functions (Monosyne.Utils.Tweeners) and move and scale actions (Monosyne.Ext.Actions.Move, .Scale).
// Plain: easings compute their curves; a move puts the node at its end position when run.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace Monosyne.Utils.Tweeners
{
    public static class Linear
    {
        public static float LinearOnUnitInterval(float t) => t;
        public static readonly Func<float, float> LinearOnUnitIntervalDelegate = LinearOnUnitInterval;
        public static float EaseNone(float t, float b, float c) => b + c * t;
    }

    public static class Quad
    {
        public static float EaseIn(float t, float b, float c) => b + c * t * t;
        public static float EaseOut(float t, float b, float c) => b - c * t * (t - 2);
        public static float EaseInOut(float t, float b, float c) => t < 0.5f ? b + c * 2 * t * t : b + c * (-2 * t * t + 4 * t - 1);
        public static float EaseInOnUnitInterval(float t) => EaseIn(t, 0, 1);
        public static float EaseOutOnUnitInterval(float t) => EaseOut(t, 0, 1);
        public static readonly Func<float, float> EaseInOnUnitIntervalDelegate = EaseInOnUnitInterval;
        public static readonly Func<float, float> EaseOutOnUnitIntervalDelegate = EaseOutOnUnitInterval;
    }

    public static class Cubic
    {
        public static float EaseIn(float t, float b, float c) => b + c * t * t * t;
        public static float EaseIn(float t) => EaseIn(t, 0, 1);
        public static float EaseOut(float t, float b, float c) { t -= 1; return b + c * (t * t * t + 1); }
        public static float EaseInOut(float t, float b, float c) => t < 0.5f ? b + c * 4 * t * t * t : b + c * (1 - (float)System.Math.Pow(-2 * t + 2, 3) / 2);
    }

    public static class Quart
    {
        public static float EaseIn(float t, float b, float c) => b + c * t * t * t * t;
    }

    public static class Sine
    {
        public static float EaseIn(float t, float b, float c) => b + c * (1 - (float)System.Math.Cos(t * System.Math.PI / 2));
        public static float EaseOut(float t, float b, float c) => b + c * (float)System.Math.Sin(t * System.Math.PI / 2);
        public static float EaseInOut(float t, float b, float c) => b + c * (float)(1 - System.Math.Cos(System.Math.PI * t)) / 2;
        public static float EaseInOut(float t) => EaseInOut(t, 0, 1);
    }

    public static class Elastic
    {
        /// <summary>Overshoots the end and settles on it in waves of the period (on [0, 1]).</summary>
        public static float EaseOutOnUnitInterval(float t, float period)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - period / 4) * (2 * System.Math.PI) / period) + 1);
        }
        public static float EaseOut(float t) => EaseOutOnUnitInterval(t, 0.3f);
    }

    public static class Back
    {
        private const float S = 1.70158f;
        public static float EaseIn(float t, float b, float c) => b + c * t * t * ((S + 1) * t - S);
        public static float EaseOut(float t, float b, float c) { t -= 1; return b + c * (t * t * ((S + 1) * t + S) + 1); }
    }
}

namespace Monosyne.Ext.Actions.Move
{
    /// <summary>Moves a node (an interpolation of its position); the stand-in puts it at the end position when run.</summary>
    public class MoveToPosition : InterpolateIntervalAction<Vector2D>
    {
        public MoveToPosition(AbstractNode node, Vector2D target, float duration = 0)
        {
            DurationInMilliseconds = duration; Node = node; Target = target; Interpolation = Vector2D.LinearInterpolation;
            ValueChange += position => { if (Node != null) Node.TransformModel.Position = position; };
        }
        public AbstractNode Node { get; }
        public virtual Vector2D Target { get; protected set; }
        public new MoveToPosition WithDuration(float durationInMilliseconds) { DurationInMilliseconds = durationInMilliseconds; return this; }
        public new MoveToPosition WithInterpolateFunction(Func<Vector2D, Vector2D, float, Vector2D> f) { if (f != null) Interpolation = f; return this; }
        public new MoveToPosition WithTimeFunction(Func<float, float> f) { if (f != null) TimeFunction = f; return this; }
        public override void Begin() { base.Begin(); From = StartPosition(); To = Target; }
        /// <summary>Where the move starts: where the node is.</summary>
        protected virtual Vector2D StartPosition() => Node?.TransformModel.Position ?? Vector2D.Zero;
    }

    /// <summary>Moves a node onto another node (in the first node's parent's space).</summary>
    public class MoveToObject : MoveToPosition
    {
        private readonly AbstractNode _target;
        public MoveToObject(AbstractNode node, AbstractNode target, float durationInMilliseconds = 0) : base(node, Vector2D.Zero, durationInMilliseconds) { _target = target; }
        public override Vector2D Target
        {
            get
            {
                if (_target == null) return Node?.TransformModel.Position ?? Vector2D.Zero;
                var world = _target.CalculateLocalToWorld(Vector2D.Zero);
                return Node?.Parent != null ? Node.Parent.CalculateWorldToLocal(world) : world;
            }
            protected set { }
        }

        /// <summary>The other node's place in the node's parent's space.</summary>
        protected Vector2D PlaceOf(AbstractNode other)
        {
            if (other == null) return Node?.TransformModel.Position ?? Vector2D.Zero;
            var world = other.CalculateLocalToWorld(Vector2D.Zero);
            return Node?.Parent != null ? Node.Parent.CalculateWorldToLocal(world) : world;
        }
    }

    /// <summary>Moves a node onto the centre of another node (in the first node's parent's space).</summary>
    public class MoveToObjectCenter : MoveToObject
    {
        private readonly AbstractNode _destination;
        public MoveToObjectCenter(AbstractNode node, AbstractNode destination, float durationInMilliseconds = 0) : base(node, destination, durationInMilliseconds) { _destination = destination; }
        public override Vector2D Target
        {
            get
            {
                if (_destination == null) return Node?.TransformModel.Position ?? Vector2D.Zero;
                var world = _destination.GetNodeCenter();
                return Node?.Parent != null ? Node.Parent.CalculateWorldToLocal(world) : world;
            }
            protected set { }
        }
    }

    /// <summary>Moves a node from one node onto another.</summary>
    public class MoveFromToObjectAction : MoveToObject
    {
        private readonly AbstractNode _start;
        public MoveFromToObjectAction(AbstractNode node, AbstractNode start, AbstractNode destination, float durationInMilliseconds = 0)
            : base(node, destination, durationInMilliseconds) { _start = start; }
        protected override Vector2D StartPosition() => PlaceOf(_start);
    }
}

namespace Monosyne.Ext.Actions
{
    /// <summary>An action the player may skip.</summary>
    public interface ISkippableAction { }

    /// <summary>Calls a function each step until it says it is done (elapsed, last step in ms); the stand-in
    /// steps with the whole remaining time.</summary>
    public class ConditionalFuncAction : AbstractIntervalAction
    {
        private readonly Func<float, float, bool> _func;
        public ConditionalFuncAction(Func<float, float, bool> func) { _func = func; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) => _func == null || _func(elapsedTime, lastUpdateTime);
    }

    /// <summary>Counts text nodes up to a value; the stand-in shows the end value when run.</summary>
    public class AnimateTextLabelLongValueAction : AbstractIntervalAction
    {
        private readonly global::System.Collections.Generic.List<Monosyne.Scene.V3.AbstractTextRendererNode> _nodes;
        private readonly long _to;
        private readonly string _template;
        public AnimateTextLabelLongValueAction(global::System.Collections.Generic.IEnumerable<Monosyne.Scene.V3.AbstractTextRendererNode> nodes, long to, float durationInMilliseconds, string template = null)
            : base(durationInMilliseconds) { _nodes = global::System.Linq.Enumerable.ToList(nodes); _to = to; _template = template; }
        /// <summary>The format the value is written into ("{0}" when none was given).</summary>
        protected string Template => string.IsNullOrEmpty(_template) ? "{0}" : _template;
        /// <summary>The text shown for a value: the value comma-separated, in the template.</summary>
        protected virtual string GetFormattedText(long value) => string.Format(Template, Monosyne.Ext.NumberFormatExtensions.ToCommaSeparatedString(value));
        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var text = GetFormattedText(_to);
            foreach (var n in _nodes) n.TextRenderer.Text = text;
            return true;
        }
    }

    /// <summary>Fades a node's opacity from one value to another; the stand-in sets the end value when run.</summary>
    public class AnimateAlphaChannelAction : AbstractIntervalAction
    {
        private readonly Monosyne.Models.TransformModel _model;
        private readonly float _to;
        public AnimateAlphaChannelAction(Monosyne.Models.TransformModel model, float from, float to, float durationInMilliseconds)
            : base(durationInMilliseconds) { _model = model; _to = to; }
        protected override bool Update(float elapsedTime, float lastUpdateTime) { _model.Opacity = _to; return true; }
    }

    /// <summary>Moves a node from a start position to an end position along a quadratic Bezier curve bent towards a
    /// control position; the stand-in puts it at the end position when run.</summary>
    public class QuadraticBezierMoveAction : Monosyne.Ext.Actions.Move.MoveToPosition
    {
        private readonly Vector2D _start;
        public QuadraticBezierMoveAction(Monosyne.Scene.V3.AbstractNode node, float durationInMilliseconds, Vector2D start, Vector2D control, Vector2D end)
            : base(node, end, durationInMilliseconds)
        {
            _start = start;
            WithInterpolateFunction((a, b, t) => Vector2D.SquaredBezierInterpolation(a, control, b, t));
        }
        protected override Vector2D StartPosition() => _start;
    }

    /// <summary>A sequence that actions are added to after it is made.</summary>
    public class MutableSequenceAction : SequenceInterval
    {
        public MutableSequenceAction(params AbstractIntervalAction[] actions) : base(actions) { }
        public void AddAction(Monosyne.Actions.AbstractAction action) => Add(action);
    }
}

namespace Monosyne.Polyline
{
    /// <summary>A vertex of a polyline: where it is and its colour.</summary>
    public class PolylinePoint
    {
        public PolylinePoint(Vector2D position) : this(position, Color.White) { }
        public PolylinePoint(Vector2D position, Color color) { Position = position; Color = color; }
        public Vector2D Position { get; set; }
        public Vector2D Point { get => Position; set => Position = value; }
        public Color Color { get; set; }
    }

    public class PolylinePoints : global::System.Collections.Generic.List<PolylinePoint>
    {
        public PolylinePoints() { }
        public PolylinePoints(global::System.Collections.Generic.IEnumerable<PolylinePoint> points) : base(points) { }
        public PolylinePoint[] Points => ToArray();
    }

    /// <summary>A sheet of polylines (pay lines, reel bounds) loaded from a resource.</summary>
    public class PolylineSheet
    {
        public PolylineSheet() : this(new PolylinePoints[0]) { }
        public PolylineSheet(PolylinePoints[] lines) { Lines = lines ?? new PolylinePoints[0]; }
        public PolylinePoints[] Lines { get; }
    }

    /// <summary>A polyline node: its vertices (each with a colour) and its width; closed when its ends join.</summary>
    public class Polyline : AbstractNode
    {
        public Polyline(global::System.Collections.Generic.IEnumerable<PolylinePoint> points, float width, bool isClosed = false)
        {
            Vertices = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.Select(points, p => new PolylinePoint(p.Position, p.Color)));
            Width = width; IsClosed = isClosed;
        }
        /// <summary>The form slot 155's line border calls: width, closed, then the points.</summary>
        public Polyline(float width, bool isClosed, params PolylinePoint[] points) : this(points, width, isClosed) { }
        public PolylinePoint[] Vertices { get; }
        public float Width { get; set; }
        public bool IsClosed { get; }
        /// <summary>Colours every vertex.</summary>
        public void SetColor(Color color) { foreach (var v in Vertices) v.Color = color; }
    }
}
