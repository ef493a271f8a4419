// Stand-in for Monosyne's widget and layout nodes (Monosyne.Scene.V3.Widgets, Monosyne.Scene.V3.Layout, Monosyne.Layouts,
// Monosyne.Ext.Layouts) and scroll behaviours (Monosyne.Scene). Plain: a button's Click raises Clicked (unless disabled);
// check boxes keep Checked; scroll areas keep content and offset; layout groups keep their elements in order.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Events;
using Monosyne.Scene.V3;

namespace Monosyne.Scene.V3.Widgets
{
    public class WidgetNode : ControlNode
    {
        public WidgetNode() { }
        public WidgetNode(IGame game) : base(game) { }
        public WidgetNode(IGame game, int capacity) : base(game) { }
        public Rectangle TouchableArea { get; set; } = new Rectangle();
        public bool AcceptTouch { get; set; } = true;
        /// <summary>Whether the widget takes every touch (none passes on to the nodes under it).</summary>
        public bool AcceptsAllTouchEvents { get; private set; }
        public void AcceptAllTouchEvent() => AcceptsAllTouchEvents = true;
        public event Action<WidgetNode, AbstractTouchEvent> TouchEvent;
        /// <summary>Raised with the widget's new state (a button goes Down on a touch and Up when it ends).</summary>
        public event Action<WidgetState> StateChanged;
        public bool IsInPoint(Vector2D point) => TouchableArea.Contains(point);
        /// <summary>Passes a touch to the widget's subscribers.</summary>
        public void Touch(AbstractTouchEvent e)
        {
            if (Disabled || !AcceptTouch) return;
            TouchEvent?.Invoke(this, e);
            OnTouch(e);
        }
        protected virtual void OnTouch(AbstractTouchEvent e) { }
        protected void RaiseStateChanged(WidgetState state) => StateChanged?.Invoke(state);
    }

    public abstract class AbstractButtonNode : WidgetNode
    {
        protected AbstractButtonNode() { }
        protected AbstractButtonNode(IGame game) : base(game) { }
        public event Action Clicked;
        public event Action LongClicked;
        /// <summary>A tap on the button: raises Clicked unless it is disabled or hidden.</summary>
        public virtual void Click()
        {
            if (Disabled || !Active) return;
            Clicked?.Invoke();
        }
        public virtual void LongClick() { if (!Disabled && Active) LongClicked?.Invoke(); }
        protected override void OnTouch(AbstractTouchEvent e)
        {
            if (e is DownEvent) RaiseStateChanged(WidgetState.Down);
            if (e is UpEvent || e is CancelTouchEvent) RaiseStateChanged(WidgetState.Up);
            if (e is UpEvent || e is ClickEvent) Click();
        }
    }

    public class ButtonNode : AbstractButtonNode
    {
        public ButtonNode() { }
        public ButtonNode(IGame game) : base(game) { }
        /// <summary>Lets the button take clicks, or not.</summary>
        public void EnableControl(bool enable) => Disabled = !enable;
    }

    [Flags]
    public enum WidgetState { Up = 1, Down = 2, Hover = 4, Disabled = 8 }

    public class CheckBoxNode : AbstractButtonNode
    {
        private bool _checked;
        public bool Checked { get => _checked; set { if (_checked == value) return; _checked = value; CheckedChanged?.Invoke(value); RaiseStateChanged(WidgetState); } }
        public event Action<bool> CheckedChanged;
        /// <summary>Down while checked, Up while not.</summary>
        public WidgetState WidgetState { get => Checked ? WidgetState.Down : WidgetState.Up; set => Checked = (value & WidgetState.Down) != 0; }
        public override void Click() { if (Disabled || !Active) return; Checked = !Checked; base.Click(); }
    }

    /// <summary>Follows a drag: Down starts it, Move shifts the position, Up (or Cancel) ends it.</summary>
    public class ScrollBehaviour
    {
        public event Action ScrollFinished;
        public Vector2D Position { get; protected set; }
        public bool IsScrolling { get; private set; }
        /// <summary>Raised with each new position of the content.</summary>
        public event Action<Vector2D> ChangePosition;
        /// <summary>Puts the content at a position (a scroll to an offset), and ends the scroll there.</summary>
        public void SetPosition(Vector2D position) { Position = position; ChangePosition?.Invoke(position); ScrollFinished?.Invoke(); }
        protected void OnScrollFinished() => ScrollFinished?.Invoke();
        public virtual void Down(Vector2D position) { Position = position; IsScrolling = true; }
        public virtual void Move(Vector2D position, float dx, float dy, float dt) { Position = position + new Vector2D(dx, dy); ChangePosition?.Invoke(Position); }
        public virtual void Up(Vector2D position, float dx, float dy, float dt) { Position = position + new Vector2D(dx, dy); IsScrolling = false; ChangePosition?.Invoke(Position); ScrollFinished?.Invoke(); }
        public virtual void Cancel() => IsScrolling = false;
    }

    /// <summary>Takes a scroll area's touches (down, move, up, cancel) in the area's coordinates; the plain one does nothing with them.</summary>
    public class TapBehaviour
    {
        public virtual void OnDown(Vector2D position) { }
        public virtual void OnMove(Vector2D position, Vector2D movePosition) { }
        public virtual void OnUp(Vector2D position) { }
        public virtual void OnCancel(Vector2D position) { }
    }

    /// <summary>The directions a scroll area scrolls in (its type).</summary>
    public static class ScrollDirections
    {
        public const uint Both = 0;
        public const uint OnlyHorizontal = 1;
        public const uint OnlyVertical = 2;
    }

    public class ScrollAreaNode : WidgetNode
    {
        private readonly ContainerNode _content = new ContainerNode("content");
        public ScrollAreaNode() { AddChild(_content); }
        public ScrollAreaNode(IGame game, Size size, int type = 0) : base(game) { AddChild(_content); ContentSize = size; }
        public ScrollAreaNode(IGame game) : base(game) { AddChild(_content); }
        public ScrollAreaNode(IGame game, Size size, uint type) : this(game, size, (int)type) { }
        public ContainerNode Content => _content;
        public ContainerNode ContentView => _content;
        public Size ContentSize { get; set; }
        /// <summary>The part of the content shown at a time.</summary>
        public Size ViewportSize { get; set; }
        public Vector2D ContentOffset { get => -_content.TransformModel.Position; set => _content.TransformModel.Position = -value; }
        public ScrollBehaviour ScrollBehaviour { get; set; } = new ScrollBehaviour();
        /// <summary>How far (squared) a touch moves before the area takes it as a scroll, not a tap.</summary>
        public float MoveThreshold { get; set; } = 100f;
        /// <summary>What a tap on the area does: the area passes its touches to it, in its own coordinates.</summary>
        public TapBehaviour TapBehaviour { get; set; }
        /// <summary>Moves the content when the code scrolls to an offset.</summary>
        public Monosyne.Scene.ScrollToBehavior ScrollToBehaviour
        {
            get { if (_scrollToBehaviour == null) ScrollToBehaviour = null; return _scrollToBehaviour; }
            set
            {
                if (_scrollToBehaviour != null) _scrollToBehaviour.PositionChanged -= OnScrollToPosition;
                _scrollToBehaviour = value ?? new Monosyne.Scene.InterpolateScrollToBehavior(FramePulse);
                _scrollToBehaviour.PositionChanged += OnScrollToPosition;
            }
        }
        private Monosyne.Scene.ScrollToBehavior _scrollToBehaviour;
        private void OnScrollToPosition(Vector2D offset) { ContentOffset = offset; Scroll?.Invoke(offset); }
        /// <summary>Raised with the content offset each time it changes.</summary>
        public event Action<Vector2D> Scroll;
        public WidgetNode VerticalBar { get; set; }
        public WidgetNode HorizontalBar { get; set; }
        public void AddContent(AbstractNode node) => _content.AddChild(node);
        public void RemoveContent(AbstractNode node) => _content.RemoveChild(node);
        public void RemoveContent(AbstractNode node, Monosyne.Components.ComponentRemoveMode mode) => _content.RemoveChild(node, mode);
        /// <summary>Scrolls to an offset through the scroll-to behaviour (the stand-in's gets there at once).</summary>
        public void ScrollTo(Vector2D offset)
        {
            ScrollToBehaviour.Begin(ContentOffset, offset);
            ScrollBehaviour.SetPosition(offset);
        }
    }

    public class ProjectionBoundsNode : WidgetNode { }
    public class NinePatchScrollBarNode : WidgetNode { public float Value { get; set; } }
    public class SpriteScrollBarNode : WidgetNode { public float Value { get; set; } }
    public class MaskTextureNode : ControlNode { }
    public class MultiMaskTextureNode : MaskTextureNode { }
    /// <summary>A text field: keeps the text typed (set by the code or the launcher).</summary>
    public class TextLineEditorNode : WidgetNode
    {
        public EditableText EditableText { get; } = new EditableText();
        public EditableText TextLineRenderer => EditableText;
        public string Text { get => EditableText.Text; set => EditableText.Text = value; }
        public bool SoftInputShown { get; private set; }
        /// <summary>The kind of soft keyboard the editor opens; kept as set.</summary>
        public Monosyne.Input.SoftInputType SoftInputType { get; set; }
        /// <summary>The soft keyboard's action key; kept as set.</summary>
        public Monosyne.Input.ActionButtonType ActionButtonType { get; set; }
        public event Action<WidgetNode, Event> EventOccured;
        public void SetText(string text) => EditableText.Text = text;
        public void ShowSoftInput() { SoftInputShown = true; EventOccured?.Invoke(this, new ParamEvent<string>("softInputShown")); }
        public void HideSoftInput() => SoftInputShown = false;
    }

    public class EditableText
    {
        private string _text = string.Empty;
        public string Text { get => _text; set { if (_text == value) return; _text = value ?? string.Empty; TextChanged?.Invoke(_text); } }
        /// <summary>The most characters the editor takes; kept as set.</summary>
        public int MaxLength { get; set; }
        public void SetText(string text) => Text = text;
        public event Action<string> TextChanged;
    }
    public class BitmapTextEditNode : TextLineEditorNode { }
}

namespace Monosyne.Scene
{
    /// <summary>Moves a scroll area's content to an offset the code asks for.</summary>
    public abstract class ScrollToBehavior
    {
        /// <summary>Raised with each new offset on the way.</summary>
        public event Action<Vector2D> PositionChanged;
        public event Action ScrollFinished;
        public abstract void Begin(Vector2D position, Vector2D offset);
        public virtual void Cancel() => OnScrollFinished();
        protected void OnChangePosition(Vector2D position) => PositionChanged?.Invoke(position);
        protected void OnScrollFinished() => ScrollFinished?.Invoke();
    }

    /// <summary>Moves the content along an interpolation; the stand-in's action ends at once.</summary>
    public class InterpolateScrollToBehavior : ScrollToBehavior
    {
        public InterpolateScrollToBehavior(IFramePulse framePulse)
        {
            FramePulse = framePulse;
            Action = new Monosyne.Actions.Interval.InterpolateIntervalAction<Vector2D> { Interpolation = Vector2D.LinearInterpolationDelegate };
            Action.ValueChange += OnChangePosition;
        }
        public IFramePulse FramePulse { get; }
        public Monosyne.Actions.Interval.InterpolateIntervalAction<Vector2D> Action { get; }
        public override void Begin(Vector2D position, Vector2D offset)
        {
            Action.From = position;
            Action.To = offset;
            Action.RunToEnd();
            OnScrollFinished();
        }
    }

    /// <summary>A drag scroll that bounces back at the edges (the stand-in keeps its settings only).</summary>
    public class BounceableScrollBehavior : ScrollBehavior
    {
        public BounceableScrollBehavior(IFramePulse framePulse) { FramePulse = framePulse; }
        public IFramePulse FramePulse { get; }
        public float AccelEpsilon { get; set; }
        public float Damping { get; set; }
        public float Resistance { get; set; }
        public float SpringStiffness { get; set; }
    }
}

namespace Monosyne.Layouts
{
    /// <summary>A node (or control) that a layout group can hold as one of its elements.</summary>
    public interface ILayoutElementHolder
    {
        /// <summary>The element that the layout group lays out for it.</summary>
        Monosyne.Layouts.Elements.ILayoutElement LayoutElementInterface { get; }
    }
}

namespace Monosyne.Layouts.Elements
{
    /// <summary>One element of a layout group: the rectangle the layout gives it.</summary>
    public interface ILayoutElement
    {
        void GetCalculatedRect(out Rectangle rect);
    }

    /// <summary>An element whose rectangle is its node's bounds.</summary>
    public class BoundsLayoutElement : ILayoutElement
    {
        public BoundsLayoutElement(AbstractNode node) { Node = node; }
        public AbstractNode Node { get; }
        public void GetCalculatedRect(out Rectangle rect) => rect = new Rectangle(Node.TransformModel.Position, Node.BoundingRect.Size());
    }
}

namespace Monosyne.Scene.V3.Layout
{
    public enum Alignment { Start, Center, End, Stretch }

    /// <summary>One element of a layout group, read as an element: its place and size.</summary>
    public static class LayoutElementNodeExtensions
    {
        public static void GetElementInfo(this Monosyne.Scene.V3.AbstractNode node, out ElementInfo info)
            => info = new ElementInfo { Node = node, Position = node.TransformModel.Position, Size = node.BoundingRect.Size() };
        /// <summary>An element of a group (its node's bounds) read as an element.</summary>
        public static void GetElementInfo(this Monosyne.Layouts.Elements.ILayoutElement element, out ElementInfo info)
        {
            element.GetCalculatedRect(out var rect);
            info = new ElementInfo { Node = (element as Monosyne.Layouts.Elements.BoundsLayoutElement)?.Node, Position = new Vector2D(rect.X, rect.Y), Size = rect.Size() };
        }
    }

    public class LayoutElement
    {
        public Alignment HAlignment { get; set; }
        public Monosyne.Renderers.VAlignment VAlignment { get; set; }
        public bool MinimumFromPreffered { get; set; }
        public Size PreferredSize { get; set; }
        public bool Ignore { get; set; }
    }

    public class ElementInfo
    {
        public AbstractNode Node { get; set; }
        public Vector2D Position { get; set; }
        public Size Size { get; set; }
        public LayoutSize Width => new LayoutSize(Size.Width);
        public LayoutSize Height => new LayoutSize(Size.Height);
    }

    /// <summary>The size an element takes along one axis.</summary>
    public struct LayoutSize
    {
        public LayoutSize(int size) { MinimumSize = size; PreferredSize = size; }
        public int MinimumSize { get; }
        public int PreferredSize { get; }
    }

    /// <summary>The elements of a layout group, in order.</summary>
    public class LayoutGroup
    {
        private readonly AbstractNode _owner;
        public LayoutGroup(AbstractNode owner) { _owner = owner; }
        /// <summary>The group's elements, in order: each child's own layout element, or its bounds.</summary>
        public List<Monosyne.Layouts.Elements.ILayoutElement> LayoutElements
            => LayoutNodes.Select(c => (c as Monosyne.Layouts.ILayoutElementHolder)?.LayoutElementInterface ?? new Monosyne.Layouts.Elements.BoundsLayoutElement(c)).ToList();
        /// <summary>The children that take part in the layout (not ignored).</summary>
        internal List<AbstractNode> LayoutNodes => _owner.Children.Where(c => !(c is BoundsLayoutElementNode b) || !b.LayoutElement.Ignore).ToList();
        public int HorizontalSpacing { get; set; }
        public int VerticalSpacing { get; set; }
        public Size HorizontalPadding { get; set; }
        public Size VerticalPadding { get; set; }
        public bool Ignore { get; set; }
        /// <summary>The group as one element: the extent of its laid-out elements.</summary>
        public ElementInfo GetElementInfo()
        {
            var elements = LayoutNodes.Where(e => e.Active).ToList();
            var width = elements.Count == 0 ? 0 : elements.Max(e => e.TransformModel.Position.X + e.BoundingRect.Width);
            var height = elements.Count == 0 ? 0 : elements.Max(e => e.TransformModel.Position.Y + e.BoundingRect.Height);
            return new ElementInfo { Node = _owner, Position = _owner.TransformModel.Position, Size = new Size(width, height) };
        }
        public void GetElementInfo(out ElementInfo info) => info = GetElementInfo();
        public ElementInfo GetElementInfo(AbstractNode node) => new ElementInfo { Node = node, Position = node.TransformModel.Position, Size = node.BoundingRect.Size() };
    }

    public class BoundsLayoutElementNode : ControlNode, Monosyne.Layouts.ILayoutElementHolder
    {
        public BoundsLayoutElementNode() { LayoutElementInterface = new Monosyne.Layouts.Elements.BoundsLayoutElement(this); }
        public LayoutElement LayoutElement { get; } = new LayoutElement();
        public Monosyne.Layouts.Elements.ILayoutElement LayoutElementInterface { get; }
    }

    public class TextLayoutElementNode : BoundsLayoutElementNode { }

    public abstract class AbstractLayoutGroupNode : ControlNode
    {
        protected AbstractLayoutGroupNode() { AbstractLayoutGroup = new LayoutGroup(this); }
        public LayoutGroup AbstractLayoutGroup { get; }
        public void AddLayoutElementAsChild(AbstractNode node) { AddChild(node); UpdateLayout(); }
        public void InsertLayoutElementAsChild(int index, AbstractNode node) { InsertChild(index, node); UpdateLayout(); }
        /// <summary>Lays the elements out in a row (or column) one after the other.</summary>
        public virtual void UpdateLayout() { }
    }

    public class LayoutGroupNode : AbstractLayoutGroupNode { }

    public class LinearLayoutGroupNode : AbstractLayoutGroupNode
    {
        public LayoutGroup LinearLayoutGroup => AbstractLayoutGroup;
        public bool Vertical { get; set; }
        public override void UpdateLayout()
        {
            float offset = Vertical ? LinearLayoutGroup.VerticalPadding.Height : LinearLayoutGroup.HorizontalPadding.Width;
            foreach (var e in LinearLayoutGroup.LayoutNodes.Where(e => e.Active))
            {
                var p = e.TransformModel.Position;
                e.TransformModel.Position = Vertical ? new Vector2D(p.X, offset) : new Vector2D(offset, p.Y);
                offset += (Vertical ? e.BoundingRect.Height + LinearLayoutGroup.VerticalSpacing : e.BoundingRect.Width + LinearLayoutGroup.HorizontalSpacing);
            }
        }
    }
}

namespace Monosyne.Ext.Layouts
{
    /// <summary>Lays its children out one after the other, down or to the right; its bounds become their extent.</summary>
    public class LinearLayout : ControlNode
    {
        public enum Direction { Vertical, Horizontal, Down = Vertical, Right = Horizontal }

        public LinearLayout() { }
        public LinearLayout(IGame game, Direction direction = Direction.Vertical) : base(game) { LayoutDirection = direction; }
        public Direction LayoutDirection { get; set; }
        /// <summary>Puts the node among the layout's elements at the index.</summary>
        public void Insert(int index, AbstractNode node) => InsertChild(index, node);

        public void Add(AbstractNode node) => AddChild(node);

        public void Layout()
        {
            float offset = 0, breadth = 0;
            foreach (var child in Children.Where(c => c.Active))
            {
                var p = child.TransformModel.Position;
                if (LayoutDirection == Direction.Vertical)
                {
                    child.TransformModel.Position = new Vector2D(p.X, offset);
                    offset += child.BoundingRect.Height;
                    breadth = global::System.Math.Max(breadth, child.BoundingRect.Width);
                }
                else
                {
                    child.TransformModel.Position = new Vector2D(offset, p.Y);
                    offset += child.BoundingRect.Width;
                    breadth = global::System.Math.Max(breadth, child.BoundingRect.Height);
                }
            }
            BoundingRect = LayoutDirection == Direction.Vertical ? new Rectangle(0, 0, breadth, offset) : new Rectangle(0, 0, offset, breadth);
        }
    }
}
