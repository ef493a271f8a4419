// Stand-in for the Monosyne scene graph (Monosyne.Scene.V3 nodes, text/sprite renderers, transform model).
// Plain: nodes keep children, ids, transform, text, visibility; a node the code looks up by id and that is not
// in the tree is made as a blank placeholder of the asked type; state-machine events set the node's state at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Fsm;
using Monosyne.Models;
using Monosyne.Renderers;
using Monosyne.Components;

namespace Monosyne.Models
{
    public abstract class AbstractModel { }

    public class TransformModel : AbstractModel
    {
        /// <summary>A field, as the engine's: callers pass it by ref.</summary>
        public Vector2D Position;
        public float PositionX { get => Position.X; set => Position = new Vector2D(value, Position.Y); }
        public float PositionY { get => Position.Y; set => Position = new Vector2D(Position.X, value); }
        public Vector2D Scale { get; set; } = Vector2D.One;
        public float ScaleX { get => Scale.X; set => Scale = new Vector2D(value, Scale.Y); }
        public float ScaleY { get => Scale.Y; set => Scale = new Vector2D(Scale.X, value); }
        public float Angle { get; set; }
        public Vector2D Origin { get; set; }
        public Color Color { get; set; } = Color.White;
        public float Opacity { get => Color.A / 255f; set { var c = Color; c.A = (byte)(System.Math.Max(0, System.Math.Min(1, value)) * 255); Color = c; } }
        /// <summary>Local to parent: scale, then move (angle is kept, not applied). A field, as the engine's: callers pass it by ref.</summary>
        public TransformModel WorldTransform;
        public TransformModel() { WorldTransform = this; }
        public TransformModel CalculateWorldParams() => this;
        public Vector2D InvertTransformVector(ref Vector2D v) => InvertTransformVector(v);
        public Vector2D InvertTransformVector(Vector2D v) => new Vector2D((v.X - Position.X) / (Scale.X == 0 ? 1 : Scale.X), (v.Y - Position.Y) / (Scale.Y == 0 ? 1 : Scale.Y));
        public Vector2D TransformVector(Vector2D v) => new Vector2D(v.X * Scale.X + Position.X, v.Y * Scale.Y + Position.Y);
    }
}

namespace Monosyne.Renderers
{
    public interface ITextRenderer
    {
        string Text { get; set; }
    }

    /// <summary>Keeps the text (and number) a text node shows.</summary>
    public partial class TextRenderer : ITextRenderer
    {
        private string _text = string.Empty;
        public string Text
        {
            get => _text;
            set { if (_text == value) return; _text = value ?? string.Empty; TextChanged?.Invoke(_text); }
        }
        public long Number { get => long.TryParse(_text, out var n) ? n : 0; set => Text = value.ToString(Format ?? string.Empty); }
        public string Format { get; set; }
        public string FontName { get; set; }
        public Size Size { get; set; }
        public Rectangle TextBounds => new Rectangle(0, 0, Size.Width, Size.Height);
        public int MaxLength { get; set; }
        public bool Clip { get; set; }
        public bool IsWaterMarked { get; set; }
        public StretchMode StretchMode { get; set; }
        public event Action<string> TextChanged;
    }

    public enum RenderTargetRendererMode { Static, Lazy, Dynamic }

    /// <summary>The texture a render-target node draws into, and when it does.</summary>
    public partial class RenderTargetRenderer
    {
        public RenderTargetRendererMode Mode { get; set; }
        /// <summary>The texture's size in pixels.</summary>
        public Size Size;
        /// <summary>The part of the scene drawn into the texture.</summary>
        public Rectangle CoordinateSystem { get; set; }
        public Monosyne.Graphics.Texture2D TargetTexture => _texture ?? (_texture = new Monosyne.Graphics.Texture2D(Size.Width, Size.Height));
        private Monosyne.Graphics.Texture2D _texture;
        /// <summary>Raised when the texture has been drawn.</summary>
        public event Action<Monosyne.Graphics.Texture2D> TextureReady;
        public void RaiseTextureReady() => TextureReady?.Invoke(TargetTexture);
    }

    public class TextureRenderer
    {
        public Monosyne.Graphics.Texture2D Texture { get; set; }
        public Size Size { get; set; }
    }

    public abstract class AbstractSpriteRenderer
    {
    }

    /// <summary>How a renderer fits its content into its size.</summary>
    public enum StretchMode { None, Fill, Both, Clip, Crop, ToFill }

    public class SpriteRenderer : AbstractSpriteRenderer
    {
        public StretchMode StretchMode { get; set; }
        /// <summary>A field, so that the code can set its width or height alone.</summary>
        public Size Size;
        public string SpriteName { get; set; }
        public Monosyne.Sprite.SpriteFrameSheet SpriteFrameSheet { get; set; } = new Monosyne.Sprite.SpriteFrameSheet();
        public Color Color { get; set; } = Color.White;
    }
}

namespace Monosyne.Components
{
    using Monosyne.Scene.V3;

    /// <summary>A node's children in draw order.</summary>
    public class SortedComponents
    {
        public SortedComponents(IEnumerable<AbstractNode> children)
        {
            Components = new ComponentCollection(children.OrderBy(c => c.DrawOrder));
            VisibleComponents = new ComponentCollection(Components.Collection.Where(c => c.Active));
        }
        public ComponentCollection Components { get; }
        /// <summary>The active ones.</summary>
        public ComponentCollection VisibleComponents { get; }
    }

    public class ComponentCollection
    {
        public ComponentCollection(IEnumerable<AbstractNode> components) { Collection = components.ToArray(); }
        public AbstractNode[] Collection { get; }
        public int Count => Collection.Length;
    }

    /// <summary>The base of every scene object: tree, id, transform, visibility, state machine.</summary>
    public abstract partial class GameComponent : IEventListener, IDisposable
    {
        public static readonly AbstractModel[] EmptyModelCollection = new AbstractModel[0];
        protected GameComponent() { _children = new NodeList(this); }
        protected GameComponent(IGame game) : this() { _game = game as Game; }

        private readonly NodeList _children;
        private Monosyne.Fsm.StateMachine _stateMachine;
        private bool _active = true;
        private Game _game;

        public string Id { get; set; }
        public string Name { get => Id; set => Id = value; }
        public string GetName() => Id;
        public AbstractNode Parent { get; internal set; }
        public NodeList Children => _children;
        /// <summary>Set on a blank placeholder node (a scene resource that is not here).</summary>
        public bool IsPlaceholder { get; internal set; }
        /// <summary>The children in draw order.</summary>
        public SortedComponents SortedChildren => new SortedComponents(_children);
        public TransformModel TransformModel { get; set; } = new TransformModel();
        public Rectangle BoundingRect { get; set; } = new Rectangle();
        /// <summary>The bounding rectangle's width and height in whole pixels.</summary>
        public int WidthInPixels => BoundingRect.Width;
        public int HeightInPixels => BoundingRect.Height;
        public int DrawOrder { get; set; }
        public object Tag { get; set; }
        public bool IsDisposed { get; private set; }
        public bool IsInitialized { get; private set; }
        /// <summary>The game the node is in: the one it was given, its parent's, or the default game.</summary>
        public Game Game { get => _game ?? Parent?.Game ?? Monosyne.Game.Running ?? Monosyne.Game.Default; set => _game = value; }
        /// <summary>The renderer's support of the node's game (blend states, default projection).</summary>
        public Monosyne.Graphics.RenderSupport RenderSupport => Game.RenderSupport;
        public IFramePulse FramePulse => Game.FramePulse;
        public IFramePulse GetFramePulse() => FramePulse;
        public AbstractNode Root => Parent == null ? this as AbstractNode : Parent.Root;

        public bool Active
        {
            get => _active;
            set { if (_active == value) return; _active = value; OnActiveChanged(); ActiveChanged?.Invoke(this as AbstractNode); }
        }
        /// <summary>Called when the node's Active changes, before ActiveChanged is raised.</summary>
        protected virtual void OnActiveChanged() { }
        public bool IsActive => Active;
        public bool Visible { get => Active; set => Active = value; }
        public bool Hidden { get => !Active; set => Active = !value; }
        public bool Enable { get => !Disabled; set => Disabled = !value; }
        public virtual bool Disabled { get; set; }
        public event Action<AbstractNode> ActiveChanged;
        public event Action<AbstractNode> ComponentAdded;
        public event Action<AbstractNode> ChildAdded;
        public event Action<AbstractNode> ChildRemoved;
        public void SetVisibility(bool visible) => Visible = visible;

        public Monosyne.Fsm.StateMachine StateMachine => _stateMachine ?? (_stateMachine = new Monosyne.Fsm.StateMachine(this));
        public List<AbstractEventFilter> EventFilters { get; } = new List<AbstractEventFilter>();
        /// <summary>The node's animations by name: each state's of its state machine (by state id, taken in once a state is
        /// there), and those the code puts in or takes out (kept); a blank placeholder node's animation of a name it lacks
        /// is its state's of that name (made blank, as GetAnimation does).</summary>
        public IDictionary<string, AbstractIntervalAction> Actions
        {
            get
            {
                _actions ??= IsPlaceholder ? new BlankActions(this) : new Dictionary<string, AbstractIntervalAction>();
                _actionStatesTaken ??= new HashSet<string>();
                foreach (var state in StateMachine.AllStates().Where(s => s.Id != null))
                {
                    if (_actionStatesTaken.Add(state.Id) && !_actions.ContainsKey(state.Id)) _actions[state.Id] = state.EnterAction;
                }
                return _actions;
            }
        }
        private Dictionary<string, AbstractIntervalAction> _actions;
        private HashSet<string> _actionStatesTaken;

        private class BlankActions : Dictionary<string, AbstractIntervalAction>, IDictionary<string, AbstractIntervalAction>
        {
            private readonly GameComponent _owner;
            public BlankActions(GameComponent owner) { _owner = owner; }
            AbstractIntervalAction IDictionary<string, AbstractIntervalAction>.this[string key]
            {
                get => TryGetValue(key, out var action) ? action : this[key] = _owner.GetAnimation(key);
                set => this[key] = value;
            }
        }

        // --- tree
        public virtual void AddChild(AbstractNode child)
        {
            if (child == null) return;
            child.Parent?.RemoveChild(child);
            child.Parent = this as AbstractNode;
            _children.Add(child);
            ChildAdded?.Invoke(child);
            ComponentAdded?.Invoke(child);
        }
        public void AddChildWithRemoveParent(AbstractNode child) => AddChild(child);
        public void InsertChild(int index, AbstractNode child)
        {
            if (child == null) return;
            child.Parent?.RemoveChild(child);
            child.Parent = this as AbstractNode;
            _children.Insert(System.Math.Max(0, System.Math.Min(index, _children.Count)), child);
            ChildAdded?.Invoke(child);
        }
        public bool RemoveChild(AbstractNode child, ComponentRemoveMode mode)
        {
            if (!RemoveChild(child)) return false;
            if (mode == ComponentRemoveMode.Dispose) child.Dispose();
            return true;
        }
        /// <summary>Removes the child; disposes it too when asked.</summary>
        public bool RemoveChild(AbstractNode child, bool dispose) => RemoveChild(child, dispose ? ComponentRemoveMode.Dispose : ComponentRemoveMode.Default);
        public virtual bool RemoveChild(AbstractNode child)
        {
            if (child == null || !_children.Remove(child)) return false;
            child.Parent = null;
            ChildRemoved?.Invoke(child);
            return true;
        }
        public void RemoveAllChildren() { foreach (var c in _children.ToList()) RemoveChild(c); }
        public void RemoveAllChildren(ComponentRemoveMode mode) { foreach (var c in _children.ToList()) RemoveChild(c, mode); }
        public void RemoveFromParent() => Parent?.RemoveChild(this as AbstractNode);
        public void RemoveFromParentAndDispose() { RemoveFromParent(); Dispose(); }
        public void SetSingleChild(AbstractNode child) { RemoveAllChildren(); AddChild(child); }
        public void SetSingleChild(AbstractNode child, AbstractNode holder) { (holder ?? this).SetSingleChild(child); }
        public void SetSingleChild(AbstractNode child, ComponentRemoveMode mode) { RemoveAllChildren(mode); AddChild(child); }
        /// <summary>As SetSingleChild(child, mode), and puts the child at the position.</summary>
        public void SetSingleChild(AbstractNode child, ComponentRemoveMode mode, Vector2D position) { SetSingleChild(child, mode); if (child != null) child.TransformModel.Position = position; }

        // --- look-ups
        public IEnumerable<AbstractNode> Descendants()
        {
            var queue = new Queue<AbstractNode>(_children);
            while (queue.Count > 0)
            {
                var n = queue.Dequeue();
                yield return n;
                foreach (var c in n._children) queue.Enqueue(c);
            }
        }

        /// <summary>Finds a descendant by id; one that the scene does not have is made blank and added here. A numbered
        /// series (name_0, name_1, ..., or of several numbers, name_0_0, name_0_1, ...) that code looks up until one is
        /// missing ends after SeriesOfBlanks blanks made here: the scene that is not here is taken to hold that many of a series.</summary>
        public T FindById<T>(string id) where T : class
        {
            var found = Descendants().OfType<T>().FirstOrDefault(n => ((AbstractNode)(object)n).Id == id);
            if (found != null) return found;
            if (!MayMakeBlankOfSeries(id)) return null;
            if (!(Placeholder.Make(typeof(T), id) is T placeholder)) return null;
            AddChild((AbstractNode)(object)placeholder);
            // a blank sounds scene's (slot/sounds.object) named control node stands for a sound: it holds its blank sound player
            if (IsPlaceholder && Id == "sounds" && placeholder is Monosyne.Scene.V3.ControlNode control && !(control is Monosyne.Scene.V3.SoundPlayerNode))
                control.AddChild((Monosyne.Scene.V3.AbstractNode)Monosyne.Scene.V3.Placeholder.Make(typeof(Monosyne.Scene.V3.SoundPlayerNode), id));
            return placeholder;
        }
        public AbstractNode FindById(string id) => FindById<ContainerNode>(id);

        public const int SeriesOfBlanks = 100;
        private Dictionary<string, int> _blanksOfSeries;

        private bool MayMakeBlankOfSeries(string id)
        {
            // the number may stand inside the id too ("reel_{0}_anim_holder"): a series is the id without its last number
            var number = id == null ? null : Regex.Match(id, @"^(.*?)\d+(\D*)$");
            if (number == null || !number.Success) return true;
            var series = Regex.Replace(number.Groups[1].Value, @"\d+", "#") + (number.Groups[2].Length > 0 ? "#" + number.Groups[2].Value : "");
            _blanksOfSeries ??= new Dictionary<string, int>();
            _blanksOfSeries.TryGetValue(series, out var made);
            // a series first looked up from a later number (jackpot_4, ...) still has the numbers before that one
            _firstOfSeries ??= new Dictionary<string, long>();
            long.TryParse(Regex.Match(id, @"(\d+)\D*$").Groups[1].Value, out var at);
            if (!_firstOfSeries.TryGetValue(series, out var first)) _firstOfSeries[series] = first = at;
            if (made >= SeriesOfBlanks) return at < first;
            _blanksOfSeries[series] = made + 1;
            return true;
        }
        private Dictionary<string, long> _firstOfSeries;
        public T BfSearch<T>(string id) where T : class => FindById<T>(id);
        public ContainerNode BfSearch(string id) => FindById<ContainerNode>(id);
        public T TryFindById<T>(string id) where T : class => Descendants().OfType<T>().FirstOrDefault(n => ((AbstractNode)(object)n).Id == id);
        /// <summary>The descendants of that id; a blank placeholder node (a scene resource that is not here), or a reference
        /// node that draws one (an engine's icon), that has none gives the one blank node that its FindById makes, as
        /// FindByType does.</summary>
        public List<T> FindAllById<T>(string id) where T : class
        {
            var found = Descendants().Where(n => n.Id == id).OfType<T>().ToList();
            if (found.Count > 0 || id == null) return found;
            if (this is Monosyne.Scene.V3.ReferenceNode reference && reference.DrawObject is { IsPlaceholder: true } drawn)
                return drawn.FindAllById<T>(id);
            // a code-made node that holds a blank loaded scene (the game holding the progress bar's) looks as that scene
            // would: 129's progress balls, found by id on the game scene
            if ((IsPlaceholder && Id != null || _children.Any(c => c.IsPlaceholder && c.Id != null)) && FindById<T>(id) is T blank)
                found.Add(blank);
            // a blank of that id made as a base node type (looked up as one before) stands for the scene's node of the type
            // asked too: a blank of that type is made beside it (140's progress balls, asked as AbstractNode, then as ControlNode)
            else if (Descendants().FirstOrDefault(n => n.Id == id && n.IsPlaceholder && n.GetType().IsAssignableFrom(typeof(T)))?.Parent?.FindById<T>(id) is T beside)
                found.Add(beside);
            return found;
        }
        /// <summary>The descendants of the type; a blank placeholder node that code named (a scene resource that is not here,
        /// looked up by its id) and that has none gives one blank node of the type, made and added here, as its look-ups by id do.</summary>
        public List<T> FindByType<T>()
        {
            var found = Descendants().OfType<T>().ToList();
            if (found.Count == 0 && IsPlaceholder && Id != null && Placeholder.Make(typeof(T), null) is T blank)
            {
                AddChild((AbstractNode)(object)blank);
                found.Add(blank);
            }
            return found;
        }
        /// <summary>The nodes whose ids the pattern gives for startIndex, startIndex + 1, ... (up to the first missing). A
        /// series of which the scene has none (not even the first) is looked up as FindById does: its nodes are made blank
        /// here, up to SeriesOfBlanks of them (control nodes, a scene's nodes, where the type asked allows).</summary>
        public List<T> FindAllByPattern<T>(string pattern, int startIndex = 0) where T : class
        {
            var result = new List<T>();
            var blanks = TryFindById<T>(string.Format(pattern, startIndex)) == null;
            for (var i = startIndex; ; i++)
            {
                var id = string.Format(pattern, i);
                var node = !blanks ? TryFindById<T>(id)
                    : typeof(T).IsAssignableFrom(typeof(ControlNode)) ? FindById<ControlNode>(id) as T : FindById<T>(id);
                if (node == null || result.Contains(node)) break;
                result.Add(node);
            }
            return result;
        }
        public List<AbstractNode> FindAllByPattern(string pattern, int startIndex = 0) => FindAllByPattern<AbstractNode>(pattern, startIndex);
        /// <summary>As FindAllByPattern.</summary>
        public List<T> GetAllChildByPattern<T>(string pattern, int startIndex = 0) where T : class => FindAllByPattern<T>(pattern, startIndex);
        public T GetFirstChildOfType<T>() => _children.OfType<T>().FirstOrDefault();
        public List<T> GetChildrenOfType<T>() => _children.OfType<T>().ToList();
        public List<T> GetChildrenOfTypeInOrder<T>() => _children.OfType<T>().ToList();
        public AbstractNode GetFirstChild() => _children.FirstOrDefault();
        /// <summary>The first child of the type (null: none).</summary>
        public T GetFirstChild<T>() => _children.OfType<T>().FirstOrDefault();

        // --- state machine
        public void PostStateMachineEvent(string eventName) => StateMachine.SendEvent(eventName);
        public void PostToStateMachine(string eventName) => StateMachine.SendEvent(eventName);
        public void PostToStateMachine(Event e) => StateMachine.SendEvent(e);
        /// <summary>Sends the event; the state's animation ends at once. (The code names the token either way.)</summary>
        public Task PostStateMachineEventAsync(string stateMachineInEvent, CancellationToken cancellationToken = default(CancellationToken), CancellationToken actionCancellationToken = default(CancellationToken))
        {
            if (cancellationToken.IsCancellationRequested) return Task.FromCanceled(cancellationToken);
            if (actionCancellationToken.IsCancellationRequested) return Task.FromCanceled(actionCancellationToken);
            StateMachine.SendEvent(stateMachineInEvent);
            return Task.CompletedTask;
        }
        public Task PostStateMachineEventSafeAsync(string eventName, CancellationToken token = default(CancellationToken))
        {
            if (!token.IsCancellationRequested) StateMachine.SendEvent(eventName);
            return Task.CompletedTask;
        }
        /// <summary>An action that sends the event (and waits the given time, which the stand-in does not).</summary>
        public AbstractIntervalAction PostStateMachineEventAndWait(string eventName, float waitMs = 0) => new FuncIntervalAction(() => StateMachine.SendEvent(eventName));
        public bool IsInState(string stateId) => StateMachine.IsInState(stateId);
        public string GetActiveStateId() => StateMachine.CurrentStateId;
        public string GetCurrentStateId() => StateMachine.CurrentStateId;
        public void RestartStateMachine() => StateMachine.Restart();
        public AbstractIntervalAction GetAnimation(string stateId = "") => StateMachine.FindStateById(stateId).EnterAction;
        public AbstractIntervalAction GetStateMachineAction(string stateId) => GetAnimation(stateId);
        public AbstractIntervalAction CollectParallelAction(string stateId = null) => GetAnimation(stateId ?? GetActiveStateId());
        public float GetStateActionDuration(string stateId) => GetAnimation(stateId).DurationInMilliseconds;
        public void AddFilterOnce(string eventName, Action action)
        {
            AbstractEventFilter filter = null;
            filter = new Monosyne.Events.Filters.EventNameFilter(eventName, () => { EventFilters.Remove(filter); action?.Invoke(); });
            EventFilters.Add(filter);
        }
        /// <summary>Passes an event to the node's filters, then on to its children.</summary>
        public virtual void SendEvent(Event e) => ProcessEvent(e);
        public void SendEvent(string eventName) => SendEvent(new ParamEvent<string>(eventName));
        public virtual void ProcessEvent(Event e)
        {
            foreach (var f in EventFilters.ToList()) if (f.FilterEvent(this, e)) return;
            ProceedToChildren(e);
        }
        protected virtual void ProceedToChildren(Event e) { }

        // --- sounds
        public SoundPlayerNode ExtractSound() => this as SoundPlayerNode ?? Descendants().OfType<SoundPlayerNode>().FirstOrDefault() ?? new SoundPlayerNode { Id = Id };
        public SoundPlayerNode GetSound() => ExtractSound();
        public SoundPlayerNode FindSound(string id) => FindById<SoundPlayerNode>(id);

        // --- actions
        public void StartAction(AbstractAction action) => FramePulse.StartAction(action);
        public Task<bool> StartActionAsync(AbstractAction action, CancellationToken cancellationToken = default(CancellationToken)) => FramePulse.StartActionAsync(action, cancellationToken);
        public Task<bool> StartActionSafeAsync(AbstractAction action, CancellationToken token = default(CancellationToken)) => FramePulse.StartActionSafeAsync(action, token);

        // --- geometry
        public Rectangle CalculateBounds() => new Rectangle(TransformModel.Position, BoundingRect.Size());
        public Rectangle CalculateBounds(BoundsCalculateOption option) => CalculateBounds();
        public Vector2D CalculateLocalToWorld(Vector2D local) { var n = this; while (n != null) { local = n.TransformModel.TransformVector(local); n = n.Parent; } return local; }
        public Vector2D CalculateWorldToLocal(Vector2D world)
        {
            var chain = new List<GameComponent>();
            for (GameComponent n = this; n != null; n = n.Parent) chain.Insert(0, n);
            foreach (var n in chain) world = n.TransformModel.InvertTransformVector(world);
            return world;
        }
        public Vector2D GetNodeCenter() => CalculateLocalToWorld(BoundingRect.Center);

        // --- life cycle
        public void Initialize() { if (IsInitialized) return; IsInitialized = true; OnInitialize(); }
        public void Deinitialize() { if (!IsInitialized) return; IsInitialized = false; OnDeinitialize(); }
        protected virtual void OnInitialize() { }
        protected virtual void OnDeinitialize() { }
        public virtual void Update(GameTime time) => Update(time, TransformModel);
        public virtual void Update(GameTime time, TransformModel transformModel, params AbstractModel[] customModels)
        {
            foreach (var c in _children.ToList()) if (c.Active) c.Update(time);
        }
        public virtual void Draw(Monosyne.Graphics.RenderContext renderContext) { }
        /// <summary>Hands an event to the node (touches and the like).</summary>
        public virtual void DispatchEvent(Event e) => ProcessEvent(e);
        public virtual void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;
            IsDisposed = true;
            foreach (var c in _children.ToList()) c.Dispose();
        }
        public Monosyne.Models.TransformModel GetTransformModel() => TransformModel;
        /// <summary>The node's transform (the stand-in keeps local transforms only).</summary>
        public Monosyne.Models.TransformModel CalculateTransformModel() => TransformModel;
        public override string ToString() => GetType().Name + "(" + Id + ")";
    }

}

namespace Monosyne.Scene.V3
{
    public enum BoundsCalculateOption { SelfOnly, LocalToWorld, Accumulate }

    /// <summary>A scene node (code makes plain ones too, as targets that only hold an id and a position).</summary>
    public class AbstractNode : GameComponent
    {
        protected AbstractNode() { }
        public AbstractNode(IGame game) : base(game) { }
    }

    /// <summary>A node's children; in a blank placeholder node, a child looked up by index that is not there is made blank
    /// (a control in a blank control).</summary>
    public class NodeList : List<AbstractNode>
    {
        private readonly GameComponent _owner;
        public NodeList(GameComponent owner) { _owner = owner; }
        public new AbstractNode this[int index]
        {
            get
            {
                while (_owner.IsPlaceholder && index >= Count) _owner.AddChild((AbstractNode)Placeholder.Make(_owner is ControlNode ? typeof(ControlNode) : typeof(AbstractNode), null));
                return base[index];
            }
            set => base[index] = value;
        }
    }

    /// <summary>Makes the blank node a scene resource stands for when the scene does not have it.</summary>
    public static class Placeholder
    {
        private static readonly Dictionary<Type, Type> Concrete = new Dictionary<Type, Type>();

        /// <summary>A blank node of the type (for an abstract or base node type that cannot be made, and for a container node, a
        /// control node, as a scene's nodes are; for an interface, of the nearest engine node type that is one).</summary>
        public static object Make(Type type, string id)
        {
            type = ConcreteFor(type);
            if (type == null) return null;
            var node = (GameComponent)Activator.CreateInstance(type);
            node.Id = id;
            node.IsPlaceholder = true;
            return node;
        }

        private static Type ConcreteFor(Type type)
        {
            lock (Concrete)
            {
                if (Concrete.TryGetValue(type, out var known)) return known;
                Type found = null;
                if (typeof(GameComponent).IsAssignableFrom(type) || type.IsInterface)
                    found = type == typeof(ContainerNode) ? typeof(ControlNode)
                        : !type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null ? type
                        : !type.IsInterface && type.IsAssignableFrom(typeof(ControlNode)) ? typeof(ControlNode)
                        : typeof(GameComponent).Assembly.GetTypes()
                            .Where(c => !c.IsAbstract && !c.IsGenericTypeDefinition && typeof(GameComponent).IsAssignableFrom(c) && type.IsAssignableFrom(c) && c.GetConstructor(Type.EmptyTypes) != null)
                            .OrderBy(Depth).FirstOrDefault();
                return Concrete[type] = found;
            }
        }

        private static int Depth(Type t) { var d = 0; for (; t != null; t = t.BaseType) d++; return d; }
    }

    public class ContainerNode : AbstractNode
    {
        public ContainerNode() { }
        public ContainerNode(string id) { Id = id; }
        public ContainerNode(IGame game) : base(game) { }
        public ContainerNode(IGame game, Monosyne.Content.IContentManager contentManager) : base(game) { ContentManager = contentManager; }
        /// <summary>With room for the given number of children (the list grows as needed).</summary>
        public ContainerNode(IGame game, int capacity) : base(game) { }
        public Monosyne.Content.IContentManager ContentManager { get; set; }
        /// <summary>While set, the node's children get no events.</summary>
        public bool BlockEvents { get; set; }
        protected override void ProceedToChildren(Event e) { if (!BlockEvents) base.ProceedToChildren(e); }
        /// <summary>Adds a scene (a node tree of its own) as a child.</summary>
        public void AddSceneAsChild(AbstractNode scene) => AddChild(scene);
    }

    public class ControlNode : ContainerNode
    {
        public ControlNode() { }
        public ControlNode(string id) : base(id) { }
        public ControlNode(IGame game) : base(game) { }
        public ControlNode(IGame game, Monosyne.Content.IContentManager contentManager) : base(game, contentManager) { }
    }

    /// <summary>Whether a culling node also culls what its parent culling node would let through.</summary>
    public enum CullingBypass { None }

    /// <summary>A container whose children outside WorldCullRect are not drawn; the stand-in draws nothing, it keeps
    /// the rectangle.</summary>
    public class CullingNode : ContainerNode
    {
        public CullingNode(IGame game, CullingBypass bypassParentCulling) : base(game) { }
        public Rectangle WorldCullRect { get; set; }
    }

    public partial class RenderStatesNode : ControlNode
    {
        public RenderStatesNode() { }
        public RenderStatesNode(IGame game) : base(game) { }
        public RenderStatesNode(IGame game, int capacity) : base(game) { }
    }
    public class ColorCorrectionNode : ControlNode { public Color Color { get; set; } = Color.White; }
    public class RasterizerNode : ControlNode { }

    /// <summary>Draws its children into a texture (the stand-in draws nothing; its texture is blank).</summary>
    public partial class RenderTargetNode : ControlNode
    {
        public RenderTargetNode() { }
        public RenderTargetNode(IGame game) : base(game) { }
        public RenderTargetNode(IGame game, int capacity) : base(game) { }
        public RenderTargetRenderer Renderer { get; } = new RenderTargetRenderer();
    }

    /// <summary>Draws a texture.</summary>
    public class TextureNode : ControlNode
    {
        public TextureNode() { }
        public TextureNode(IGame game) : base(game) { }
        public TextureRenderer TextureRenderer { get; } = new TextureRenderer();
    }

    public abstract class AbstractTextRendererNode : ControlNode
    {
        public TextRenderer TextRenderer { get; } = new TextRenderer();
        public TextRenderer TextLineRenderer => TextRenderer;
        public TextRenderer TextBlockRenderer => TextRenderer;
        public string Text { get => TextRenderer.Text; set => TextRenderer.Text = value; }
        public string FontName { get => TextRenderer.FontName; set => TextRenderer.FontName = value; }
        public void ChangeText(string text) => TextRenderer.Text = text;
        public void ChangeText(long number) => TextRenderer.Number = number;
        public void SetText(string text) => TextRenderer.Text = text;
    }
    public class TextRendererNode : AbstractTextRendererNode
    {
        public TextRendererNode() { }
        public TextRendererNode(IGame game, Monosyne.Content.IContentManager contentManager) { Game = game as Monosyne.Game; ContentManager = contentManager; }
    }
    public class BitmapTextNode : TextRendererNode
    {
        public BitmapTextNode() { }
        public BitmapTextNode(IGame game, Monosyne.Content.IContentManager contentManager) : base(game, contentManager) { }
    }
    public class MultilineBitmapTextNode : TextRendererNode { }
    public class LayeredBitmap2TextNode : TextRendererNode { }
    public class TtfTextNode2 : TextRendererNode { }
    public class TtfTextNodeFactory
    {
        public TtfTextNode2 Create(string text) => new TtfTextNode2 { Text = text };
    }

    public class SpriteNode : ControlNode
    {
        public SpriteNode() { }
        /// <summary>A sprite whose image the content manager gives (the stand-in keeps the manager; nothing is drawn).</summary>
        public SpriteNode(Monosyne.Game game, Monosyne.Content.IContentManager contentManager) { Game = game; ContentManager = contentManager; }
        public Monosyne.Game Game { get; }
        public Monosyne.Content.IContentManager ContentManager { get; }
        public string SpriteName { get => SpriteRenderer.SpriteName; set => SpriteRenderer.SpriteName = value; }
        public SpriteRenderer SpriteRenderer { get; } = new SpriteRenderer();
        public SpriteRenderer NormalSpriteRenderer => SpriteRenderer;
    }
    public class NinePatchNode : SpriteNode { public SpriteRenderer NinePatchRenderer => SpriteRenderer; }
    public class TexturedMeshNode : SpriteNode { public string MeshName { get; set; } }
    public class TexturedSkinnerNode : TexturedMeshNode { }
    public class VideoSpriteNode : SpriteNode
    {
        /// <summary>The decoded frame shown, and its number (the stand-in decodes none).</summary>
        public Monosyne.Video.VideoFrame VideoFrame { get; set; }
        public int Frame { get; set; }
        /// <summary>The name of the video it plays (the stand-in's are blank).</summary>
        public string VideoName { get; set; } = "";
        public bool IsPlaying { get; private set; }
        public void Play() => IsPlaying = true;
        public void Stop() => IsPlaying = false;
    }

    /// <summary>A sound in the scene; playing is recorded, nothing is heard.</summary>
    public class SoundPlayerNode : ControlNode
    {
        public SoundPlayerNode Player => this;
        public bool IsPlaying { get; private set; }
        public bool Looping { get; set; }
        public float Volume { get; set; } = 1;
        public Monosyne.AudioPlayers.PlayerState State => IsPlaying ? Monosyne.AudioPlayers.PlayerState.Playing : Monosyne.AudioPlayers.PlayerState.Stopped;
        public event Action PlayingFinished;
        public void Play() { IsPlaying = Looping; if (!Looping) PlayingFinished?.Invoke(); }
        public void PlaySound() => Play();
        public void Stop() => IsPlaying = false;
        public AbstractIntervalAction GetPlaySoundAnimation() => new FuncIntervalAction(Play);
    }
    public class SoundNode : SoundPlayerNode
    {
        public SoundNode() { }
        /// <summary>A sound whose file the content manager gives (kept; nothing is heard).</summary>
        public SoundNode(Monosyne.Game game, Monosyne.Content.IContentManager contentManager) { Game = game; ContentManager = contentManager; }
        public string SoundName { get; set; }
    }

    public class ProgressBarNode : ControlNode
    {
        public Numeric Numeric { get; } = new Numeric();
        /// <summary>The bar's value as it changes.</summary>
        public event Action<float> ValueChange { add => Numeric.ValueChanged += value; remove => Numeric.ValueChanged -= value; }
        public AbstractIntervalAction GetAnimateProgressBarValueAction(float value, float duration = 0)
            => new FuncIntervalAction(() => Numeric.Value = value);
        /// <summary>From one value to another: ends at the second at once.</summary>
        public AbstractIntervalAction GetAnimateProgressBarValueAction(float from, float to, float duration)
            => new FuncIntervalAction(() => Numeric.Value = to);
    }

    /// <summary>A value between a minimum and a maximum.</summary>
    public class Numeric
    {
        private float _value;
        public float Min { get; set; }
        public float Max { get; set; } = 1;
        public float Value { get => _value; set { _value = value; ValueChanged?.Invoke(value); } }
        public event Action<float> ValueChanged;
        /// <summary>The range's start (the minimum), the value, and the maximum.</summary>
        public void SetValues(float from, float to, float max) { Min = from; Max = max; Value = to; }
        public void SetValues(float min, float max) { Min = min; Max = max; }
    }
}

namespace Monosyne
{
    /// <summary>Transforms of points between a node's space and its parent's (world) space.</summary>
    public static class TransformOrigin2D
    {
        /// <summary>The point in the transform's local space.</summary>
        public static void InvertTransformVector(ref Monosyne.Models.TransformModel transform, ref Vector2D vector, ref Vector2D result)
        {
            result = transform.InvertTransformVector(vector);
        }
    }
}
