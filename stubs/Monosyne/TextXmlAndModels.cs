// Stand-in for smaller Monosyne parts the code names: the TTF text's stretch and alignment settings
// (Monosyne.Renderers, Monosyne.TtfFont), the XML reader (Monosyne.Xml, over System.Xml.Linq), the older scene
// resources (Monosyne.Resource.Scene.V2), the table model (Monosyne.MVC), the older text edit and text line,
// stream sources, the layered text and sprite layout nodes, the older drag-scroll behaviour and the polyline
// excluder, the skippable series of actions, the property animations (and the older scene text object), the mask and
// projection-size nodes. Plain: they keep what the code sets; the XML reader reads for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Monosyne.Scene.V3;

namespace Monosyne.Renderers
{
    /// <summary>Which way a text may be stretched to fit.</summary>
    public enum StretchDirection { Both, Down, Up }

    public enum HAlignment { Stretch, Left, CENTER, Right }

    public enum VAlignment { Stretch, Top, CENTER, Bottom }
}

namespace Monosyne.TtfFont
{
    /// <summary>How a TTF text layer is stroked.</summary>
    public enum StrokeType { Outline, Shadow }
}

namespace Monosyne.Xml
{
    /// <summary>An XML document read from a stream.</summary>
    public class Xml : IDisposable
    {
        private Xml(XDocument document) { Document = document; Root = new XmlNode(document.Root); }
        public XDocument Document { get; }
        public XmlNode Root { get; }
        public static Xml Load(Stream stream) => new Xml(XDocument.Load(stream));
        public void Dispose() { }
    }

    /// <summary>An element of an XML document.</summary>
    public class XmlNode
    {
        private readonly XElement _element;
        public XmlNode(XElement element) { _element = element; }
        public string Name => _element?.Name.LocalName;
        public string Text => _element?.Value;
        /// <summary>The first child element of that name; null when there is none.</summary>
        public XmlNode Element(string name)
        {
            var child = _element?.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return child == null ? null : new XmlNode(child);
        }
    }
}

namespace Monosyne.Resource.Scene.V2
{
    /// <summary>A scene file's objects, by name.</summary>
    public class SceneResource
    {
        public Dictionary<string, object> Objects { get; } = new Dictionary<string, object>();
    }

    /// <summary>An object of a scene file: its properties, and its children (objects, or names of the scene's objects).</summary>
    public class SceneObjectResource
    {
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();
        public object[] Children { get; set; }
    }
}

namespace Monosyne.MVC
{
    /// <summary>A model of rows and columns whose rows can be removed.</summary>
    public abstract class AbstractTableModel : AbstractModel
    {
        /// <summary>The data at the index.</summary>
        public abstract object Data(Index index);

        /// <summary>Removes rows; tells the views when it did.</summary>
        public bool RemoveRows(int startRow, int count)
        {
            if (!DoRemoveRows(startRow, count)) return false;
            Invalidate(0);
            return true;
        }

        protected virtual bool DoRemoveRows(int startRow, int count) => false;

        protected void OnDataChanged(Index first, Index last) => OnDataChanged(first, last, 0);
    }
}

namespace Monosyne.Scene.V2.Widgets
{
    /// <summary>A text field of the older scene graph: keeps the text typed.</summary>
    public abstract class AbstractTextEdit : Monosyne.Scene.V2.SceneObject
    {
        public string Text { get; set; } = string.Empty;
    }
}

namespace Monosyne.Text
{
    /// <summary>A line of formatted text: keeps its text.</summary>
    public class FormattedTextLine
    {
        public string Text { get; set; } = string.Empty;
    }
}

namespace Monosyne.Utils
{
    /// <summary>Something that opens a stream to read (a file, a stored resource).</summary>
    public interface IStreamSource : IDisposable
    {
        Stream OpenStream();
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A bitmap text drawn in three layers (it keeps its text).</summary>
    public class LayeredBitmap3TextNode : TextRendererNode { }
}

namespace Monosyne.Scene.V3.Layout
{
    /// <summary>A sprite that takes part in a layout group as one element.</summary>
    public class SpriteLayoutElementNode : SpriteNode, Monosyne.Layouts.ILayoutElementHolder
    {
        public SpriteLayoutElementNode() { LayoutElementInterface = new Monosyne.Layouts.Elements.BoundsLayoutElement(this); }
        public LayoutElement LayoutElement { get; } = new LayoutElement();
        public Monosyne.Layouts.Elements.ILayoutElement LayoutElementInterface { get; }
    }
}

namespace Monosyne.Scene
{
    /// <summary>A drag scroll of the older scene namespace (touch down, move, up, cancel).</summary>
    public abstract class ScrollBehavior : Monosyne.Scene.V3.Widgets.ScrollBehaviour
    {
        /// <summary>Raised with each new position of the content.</summary>
        public event Action<Vector2D> PositionChanged;
        protected void OnChangePosition(Vector2D position) { Position = position; PositionChanged?.Invoke(position); }
        /// <summary>The scroll area's size and its content's size.</summary>
        public virtual void SetParams(in Size scrollSize, in Size contentSize) { }
    }
}

namespace Monosyne.Graphics.Primitives
{
    using Monosyne.Polyline;

    /// <summary>Takes out of a polyline the points that lie within a bound (a symbol's frame).</summary>
    public class PolylineExcluder
    {
        public PolylinePoints Exclude(PolylinePoints line, PolylinePoints bound)
        {
            if (line == null || bound == null || bound.Count == 0) return line;
            var minX = bound.Min(p => p.Position.X); var maxX = bound.Max(p => p.Position.X);
            var minY = bound.Min(p => p.Position.Y); var maxY = bound.Max(p => p.Position.Y);
            return new PolylinePoints(line.Where(p => p.Position.X <= minX || p.Position.X >= maxX || p.Position.Y <= minY || p.Position.Y >= maxY));
        }
    }
}

namespace Monosyne.Ext.Actions
{
    /// <summary>A series of actions that the player may skip (the stand-in's actions end at once).</summary>
    public class SkippableSeriesAction : Monosyne.Actions.SeriesAction
    {
        public SkippableSeriesAction(params Monosyne.Actions.AbstractAction[] actions) : base(actions) { }
        public SkippableSeriesAction(IEnumerable<Monosyne.Actions.AbstractAction> actions) : base(actions) { }
    }
}

namespace Monosyne.Ext.Actions
{
    /// <summary>Moves a value from a start to an end over the action's time, setting it on the way; the stand-in's
    /// action sets the end value at once. A subclass tells how a value is reached (GetNewValue) and set (SetValue).</summary>
    public abstract class AnimatePropertyAction<T> : Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public T StartValue { get; set; }
        public T EndValue { get; set; }
        public T Delta { get; set; }
        public bool IsDecrementing { get; set; }

        /// <summary>The value at this point of the action (its elapsed time).</summary>
        protected abstract T GetNewValue(float elapsedTime);
        protected abstract int Compare(T v1, T v2);
        protected abstract void SetValue(T value);
        /// <summary>What GetNewValue is given: the elapsed time.</summary>
        protected virtual float ValueArgument(float elapsedTime) => elapsedTime;

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (elapsedTime >= DurationInMilliseconds)
            {
                SetValue(EndValue);
                return true;
            }
            var value = GetNewValue(ValueArgument(elapsedTime));
            var passed = IsDecrementing ? Compare(value, EndValue) <= 0 : Compare(value, EndValue) >= 0;
            SetValue(passed ? EndValue : value);
            return passed;
        }
    }
}

namespace Monosyne.Scene.V2
{
    /// <summary>A text object of the older scene graph: keeps its text.</summary>
    public class TextRendererSceneObject : SceneObject
    {
        public Monosyne.Renderers.TextRenderer TextRenderer { get; } = new Monosyne.Renderers.TextRenderer();
    }

    /// <summary>The older scene graph's property animation: GetNewValue is given the part (0..1) of the time gone.</summary>
    public abstract class AnimatePropertyAction<T> : Monosyne.Ext.Actions.AnimatePropertyAction<T>
    {
        /// <summary>The distance from the start value to the end value.</summary>
        protected T _delta { get => Delta; set => Delta = value; }
        protected override float ValueArgument(float elapsedTime) => DurationInMilliseconds <= 0 ? 1 : elapsedTime / DurationInMilliseconds;
    }
}

namespace Monosyne.Models
{
    /// <summary>A mask's setting: whether it clips.</summary>
    public class MaskModel : AbstractModel
    {
        public bool Enable { get; set; } = true;
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A node that masks its children (the stand-in keeps the mask's setting; nothing is drawn).</summary>
    public class MaskModelNode : ControlNode
    {
        public Monosyne.Models.MaskModel MaskModel { get; } = new Monosyne.Models.MaskModel();
    }

    /// <summary>A node sized to the projection (the screen); it keeps its children.</summary>
    public class ProjectionSizeNode : ControlNode { }
}
