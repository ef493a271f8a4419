// Stand-in for smaller parts of the Monosyne engine: math helpers, content managers, components, entities,
// MVC bindings, iso tile maps, valued enums (Monosyne.Ext). Plain: they keep what the code sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Monosyne.Scene.V3;

namespace Monosyne.Utils
{
    public static class MathHelper
    {
        public const float Pi = (float)System.Math.PI;
        public static float LinearInterpolation(float a, float b, float t) => a + (b - a) * t;
        public static int LinearInterpolation(int a, int b, float t) => a + (int)((b - a) * (double)t);
        public static long LinearInterpolation(long a, long b, float t) => a + (long)((b - a) * (double)t);
        public static double LinearInterpolation(double a, double b, float t) => a + (b - a) * t;
        public static readonly Func<float, float, float, float> LinearFloatInterpolationDelegate = LinearInterpolation;
        public static readonly Func<long, long, float, long> LinearLongInterpolationDelegate = LinearInterpolation;
        public static readonly Func<double, double, float, double> LinearDoubleInterpolationDelegate = LinearInterpolation;
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float ToDegrees(float radians) => radians * 180f / Pi;
        public static int Sign(float value) => System.Math.Sign(value);
        public static int Sign(int value) => System.Math.Sign(value);
        public static float ToRadians(float degrees) => degrees * Pi / 180f;
    }
}

namespace Monosyne.Utils
{
    /// <summary>The engine's memory counters: the stand-in loads no textures, videos, sounds or fonts, so they stay 0.</summary>
    public static class PerformanceCollector
    {
        public static int TextureMemory { get; set; }
        public static int BinkMemory { get; set; }
        public static int AudioBufferMemory { get; set; }
        public static int FreeTypeMemory { get; set; }
        /// <summary>The tags of the content managers now loaded.</summary>
        public static List<string> LoadedContentManagers { get; } = new List<string>();
    }
}

namespace Monosyne
{
    /// <summary>Animates a value on a frame pulse; the stand-in sets the end value at once.</summary>
    public partial class Animator : IDisposable
    {
        public Animator(IFramePulse framePulse = null) { FramePulse = framePulse; }
        public IFramePulse FramePulse { get; }
        public void LinearInterpolation(float durationMs, float from, float to, Action<float> setter, Func<float, float> timeFunction = null) => setter?.Invoke(to);
        public void LinearInterpolationWithDone(float durationMs, float from, float to, Action<float> setter, Func<float, float> timeFunction, Action done)
        {
            setter?.Invoke(to);
            done?.Invoke();
        }
        public System.Threading.Tasks.Task CustomInterpolationAsync(float durationMs, float from, float to, Action<float> setter,
            Func<float, float, float, float> interpolation, Func<float, float> timeFunction = null, System.Threading.CancellationToken token = default(System.Threading.CancellationToken))
        {
            setter?.Invoke(interpolation != null ? interpolation(from, to, timeFunction?.Invoke(1f) ?? 1f) : to);
            return System.Threading.Tasks.Task.CompletedTask;
        }
        /// <summary>Applies the step on every frame until cancelled.</summary>
        public System.Threading.Tasks.Task InfiniteDiscreteAnimation(float value, Action<float> step, System.Threading.CancellationToken token)
        {
            var pulse = FramePulse ?? Monosyne.FramePulse.Default;
            var done = new System.Threading.Tasks.TaskCompletionSource<bool>();
            Action<float> onFrame = _ => step?.Invoke(value);
            pulse.FramePulsate += onFrame;
            token.Register(() => { pulse.FramePulsate -= onFrame; done.TrySetResult(true); });
            return done.Task;
        }
        public void Dispose() { }
    }
}

namespace Monosyne.Dev
{
    /// <summary>The engine's log: writes to the standard error stream.</summary>
    public static class Log
    {
        public static void Trace(string message) => Write("TRACE", message, null);
        public static void Debug(string message) => Write("DEBUG", message, null);
        public static void Info(string message) => Write("INFO", message, null);
        public static void Warn(string message, Exception e = null) => Write("WARN", message, e);
        public static void Error(string message, Exception e = null) => Write("ERROR", message, e);
        public static void Fatal(string message, Exception e = null) => Write("FATAL", message, e);
        private static void Write(string level, string message, Exception e)
            => Console.Error.WriteLine($"{DateTime.UtcNow:O} [{level}] {message}{(e != null ? " " + e : "")}");
    }
}

namespace Monosyne.Components
{
    /// <summary>How a child is removed: the members that dispose the child have the value of Dispose.</summary>
    public enum ComponentRemoveMode { AllowGarbaging, Asynchronous, Blind, CacheAllGeometryData, CallOnRemoved, Component, Default, Deferred, Detach, DetachFromParent, EraseOnly, ExceptChildren, ExceptSelf, GraphicsNode, IgnoreMarker, Immediate, Keep, KeepParent, MODE_IMMEDIATE, Manual, None, ParentNull, RELEASE, Release, Remove, RemoveFromList, RemoveFromScene, RemoveMode, RemoveNull, Return, Safe, Self, Simple, SingleLevel, SupressEvents, TakeCareOfChildren, TransferToScene, Unlink, Unmapped, Used, WithDetach, Dispose = 1000, All = Dispose, DefaultDispose = Dispose, Destroy = Dispose, DestroyChild = Dispose, DestroyChildRecursive = Dispose, DestroyComponents = Dispose, DestroyComponentsAndSceneObjects = Dispose, DestroyIfOrphaned = Dispose, DisposeAndClearTexture = Dispose, DisposeAndFreeContent = Dispose, DisposeChild = Dispose, DisposeImmediately = Dispose, DisposeRecursively = Dispose, DisposeThis = Dispose, Free = Dispose, FreeResources = Dispose, Full = Dispose, GoToGarbage = Dispose, ImmidiateDestroy = Dispose, NodeWithChildren = Dispose, Recursive = Dispose, ReleaseResourcesAndDispose = Dispose, RemoveAndDestroy = Dispose, RemoveAndDispose = Dispose }
}

namespace Monosyne.Content
{
    public interface IContentManager : IDisposable
    {
        T Load<T>(string assetName);
        Stream OpenStream(string assetName);
    }

    public interface IHierarchicContentManager : IContentManager
    {
        IContentManager Parent { get; }
    }

    /// <summary>Reads assets from a folder; a scene node asked for and not found loads as a blank placeholder.</summary>
    public class FolderContentManager : IHierarchicContentManager
    {
        public FolderContentManager(string root, IContentManager parent = null) { Root = root; Parent = parent; }
        public string Root { get; }
        public string Tag { get; set; }
        public IContentManager Parent { get; }
        public T Load<T>(string assetName)
        {
            var path = Path.Combine(Root ?? string.Empty, assetName ?? string.Empty);
            if (typeof(T) == typeof(string)) return File.Exists(path) ? (T)(object)File.ReadAllText(path) : default(T);
            if (typeof(T) == typeof(byte[])) return File.Exists(path) ? (T)(object)File.ReadAllBytes(path) : default(T);
            if (typeof(T) == typeof(Monosyne.Audio.SoundResource)) return File.Exists(path) ? (T)(object)new Monosyne.Audio.SoundResource(assetName) : default(T);
            // A scene resource's root is a control node.
            var node = Placeholder.Make(typeof(T).IsAssignableFrom(typeof(Monosyne.Scene.V3.ControlNode)) ? typeof(Monosyne.Scene.V3.ControlNode) : typeof(T), Path.GetFileNameWithoutExtension(assetName));
            return node is T t ? t : default(T);
        }
        public Stream OpenStream(string assetName)
        {
            var path = Path.Combine(Root ?? string.Empty, assetName ?? string.Empty);
            return File.Exists(path) ? File.OpenRead(path) : Parent?.OpenStream(assetName);
        }
        public void Dispose() { }
    }
}


namespace Monosyne.Graphics
{
    /// <summary>A texture (the stand-in keeps its size; no pixels).</summary>
    public class Texture2D
    {
        public Texture2D(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }
        public SurfaceFormat Format { get; set; } = SurfaceFormat.Color;
        public bool PremultipliedAlpha { get; set; } = true;
    }

    public class RenderContext
    {
        public DeviceContext DeviceContext { get; set; } = new DeviceContext();
        public BatchStateManager BatchStateManager { get; set; } = new BatchStateManager();
        public QuadBatch QuadBatch { get; set; } = new QuadBatch();
        public GraphicsDevice GraphicsDevice { get; set; } = new GraphicsDevice();
    }

    /// <summary>The stack of effects the batches draw with: a node pushes its effect, draws, and pops it.</summary>
    public class BatchStateManager
    {
        private readonly System.Collections.Generic.Stack<Effect> _states = new System.Collections.Generic.Stack<Effect>();
        public void PushStates(Effect effect) => _states.Push(effect);
        public void PopStates()
        {
            if (_states.Count > 0) _states.Pop();
        }
    }

    /// <summary>A batch of quads (plain: nothing is drawn).</summary>
    public class QuadBatch
    {
        public void BeginBatch(Texture2D texture, int capacity) { }
        public void AddQuad(ref RectangleF rect, float u0, float v0, float u1, float v1, ref Vector2D offset, ref Matrix2D transform, ref Color color) { }
    }

    /// <summary>Makes the renderer's effects by their type number (VertexColor.IntType: the vertex color effect).</summary>
    public class EffectFactory
    {
        private readonly RenderSupport _renderSupport;
        public EffectFactory(RenderSupport renderSupport) { _renderSupport = renderSupport; }
        public Effect CreateEffect(uint type)
            => type == (uint)Monosyne.Graphics.Effects.VertexColor.IntType ? new Monosyne.Graphics.Effects.VertexColor(_renderSupport) : new Effect();
    }
}

namespace Monosyne.Sprite
{
    public partial class SpriteFrameSheet
    {
        public string Name { get; set; }
        public List<string> Frames { get; } = new List<string>();
        /// <summary>The sheet's texture (blank in the stand-in).</summary>
        public Monosyne.Graphics.Texture2D Texture { get; set; }
    }
}

namespace Monosyne.MVC
{
    /// <summary>A view that shows one item of a data model; the table disposes it when it drops it.</summary>
    public interface IScrollItem : IDisposable
    {
        /// <summary>The nodes the item shows (the item itself when it is a node).</summary>
        IReadOnlyList<Monosyne.Scene.V3.AbstractNode> Views => this is Monosyne.Scene.V3.AbstractNode node ? new[] { node } : Array.Empty<Monosyne.Scene.V3.AbstractNode>();
    }

    /// <summary>A cell of a data model: row and column.</summary>
    public struct Index : IEquatable<Index>
    {
        public Index(AbstractModel model, int row, int column) { Model = model; Row = row; Column = column; }
        public Index(int row, int column) : this(null, row, column) { }
        public AbstractModel Model { get; }
        public int Row { get; }
        public int Column { get; }
        public bool Equals(Index other) => Model == other.Model && Row == other.Row && Column == other.Column;
        public override bool Equals(object obj) => obj is Index i && Equals(i);
        public override int GetHashCode() => (Row * 397) ^ Column;
        public static bool operator ==(Index a, Index b) => a.Equals(b);
        public static bool operator !=(Index a, Index b) => !a.Equals(b);
        public override string ToString() => "(" + Row + ", " + Column + ")";
    }

    /// <summary>Data in rows and columns, telling its views when a range of it changes.</summary>
    public abstract class AbstractModel
    {
        public virtual int RowsCount { get; protected set; }
        public virtual int ColumnsCount { get; protected set; } = 1;
        public virtual Index Index(int row, int column) => new Index(this, row, column);
        /// <summary>The type of the item at the index (null: none).</summary>
        public virtual Type TypeRole(Index index) => null;
        /// <summary>(first, last, role)</summary>
        public event Action<Index, Index, int> DataChanged;
        protected void OnDataChanged(Index first, Index last, int role) => DataChanged?.Invoke(first, last, role);
        /// <summary>All the data changed.</summary>
        public void Invalidate(int role) => OnDataChanged(Index(0, 0), Index(System.Math.Max(0, RowsCount - 1), System.Math.Max(0, ColumnsCount - 1)), role);
    }

    /// <summary>The view made for an index of the model.</summary>
    public class ScrollItemContext
    {
        public ScrollItemContext(Index index, IScrollItem scrollItem) { Index = index; ScrollItem = scrollItem; }
        public Index Index { get; }
        public IScrollItem ScrollItem { get; }
    }

    /// <summary>Makes and fills the views of a data model's items.</summary>
    public interface IDataViewBinding
    {
        ScrollItemContext CreateItemContext(Index index, object data);
        bool SetData(Index index, IScrollItem scrollItem, object data, int role = 0);
        void CacheItemContext(ScrollItemContext context);
        Size SizeHint(Index index, Type dataType);
        void Initialize();
        void Deinitialize();
    }

    /// <summary>Where an item of the model is shown.</summary>
    public struct VisualIndex
    {
        public VisualIndex(Index index, Rectangle rectangle) { Index = index; Rectangle = rectangle; }
        public Index Index { get; }
        public Rectangle Rectangle { get; }
    }
}

namespace Monosyne.Scene.V3.Widgets
{
    /// <summary>How a table's rows or columns take their size.</summary>
    public enum ResizeMode { Fixed, Small, Large }

    /// <summary>A scroll area showing rows; the stand-in shows every row.</summary>
    public class TableNode : ScrollAreaNode
    {
        public TableNode() { }
        public TableNode(IGame game, Monosyne.MVC.IDataViewBinding binding, int capacity = 0) : base(game, Size.Empty, capacity) { Binding = binding; }
        public Monosyne.MVC.IDataViewBinding Binding { get; set; }
        public Monosyne.MVC.AbstractModel DataModel { get; set; }
        public int DefaultColumnWidth { get; set; }
        public int DefaultRowHeight { get; set; }
        public ResizeMode DefaultColumnResizeMode { get; set; }
        public ResizeMode DefaultRowResizeMode { get; set; }
        /// <summary>The model's cells, each in a default-sized cell of the grid.</summary>
        public virtual IReadOnlyList<Monosyne.MVC.VisualIndex> VisibleIndexes()
        {
            var list = new List<Monosyne.MVC.VisualIndex>();
            if (DataModel == null) return list;
            for (var row = 0; row < DataModel.RowsCount; row++)
                for (var column = 0; column < DataModel.ColumnsCount; column++)
                    list.Add(new Monosyne.MVC.VisualIndex(DataModel.Index(row, column), new Rectangle(column * DefaultColumnWidth, row * DefaultRowHeight, DefaultColumnWidth, DefaultRowHeight)));
            return list;
        }
        /// <summary>The height of a row (the default one).</summary>
        public virtual int RowHeight(int row) => DefaultRowHeight;
        /// <summary>The width of a column (the default one).</summary>
        public virtual int ColumnWidth(int column) => DefaultColumnWidth;
        /// <summary>The cell's rectangle in the content.</summary>
        public Rectangle VisualRect(int column, int row) => new Rectangle(column * DefaultColumnWidth, row * DefaultRowHeight, DefaultColumnWidth, DefaultRowHeight);
        /// <summary>The column at a content x (the row at a content y).</summary>
        public int ColumnAt(int x) => DefaultColumnWidth == 0 ? 0 : x / DefaultColumnWidth;
        public int RowAt(int y) => DefaultRowHeight == 0 ? 0 : y / DefaultRowHeight;
        /// <summary>The items the table shows now (the stand-in makes none).</summary>
        protected IReadOnlyList<Monosyne.MVC.ScrollItemContext> CurrentVisibleItems { get; } = new List<Monosyne.MVC.ScrollItemContext>();
        public void UpdateContent()
        {
            BeginUpdateContent();
            EndUpdateContent();
        }
        protected virtual void BeginUpdateContent() { }
        protected virtual void EndUpdateContent() { }
    }
}

namespace Monosyne.Ext.Scene
{
    public class FadeWidgetNode : Monosyne.Scene.V3.Widgets.WidgetNode
    {
        public FadeWidgetNode() { }
        public FadeWidgetNode(IGame game, float fade) : base(game) { Fade = fade; }
        /// <summary>0 (gone) .. 1 (shown).</summary>
        public float Fade { get; set; } = 1;
        /// <summary>Loads what the fade draws (the stand-in draws nothing, so it is ready at once).</summary>
        public global::System.Threading.Tasks.Task InitializeAsync() => global::System.Threading.Tasks.Task.CompletedTask;
    }
}

namespace Monosyne.Scene.V3
{
    /// <summary>A node that dims what is under it: its behaviour sets how far (Fade), its renderer draws it (nothing
    /// here: the engine's renderer is not rebuilt).</summary>
    public class FadeNode : AbstractNode
    {
        private Monosyne.Ext.Scene.Behaviors.PartialInterpolateFadeBehaviour _fadeBehaviour;
        public FadeNode(IGame game) : base(game) { }
        /// <summary>0 (nothing dimmed) .. 1.</summary>
        public float Fade { get; set; }
        public Monosyne.Ext.Scene.Behaviors.PartialInterpolateFadeBehaviour FadeBehaviour
        {
            get => _fadeBehaviour;
            set { _fadeBehaviour = value; if (value != null) value.Node = this; }
        }
        public Monosyne.Ext.Scene.Renderers.ColoredProjectionRectangleFadeRenderer FadeRenderer { get; set; }
    }
}

namespace Monosyne.Ext.Scene.Behaviors
{
    /// <summary>Fades its node in up to a part of full (MaxFade) and out to none; its action's time function shapes the
    /// fade, and, as the stand-in's actions do, it ends at once.</summary>
    public class PartialInterpolateFadeBehaviour
    {
        public PartialInterpolateFadeBehaviour(float maxFade) { MaxFade = maxFade; }
        public float MaxFade { get; }
        public Monosyne.Actions.Interval.InterpolateIntervalAction<float> Action { get; } = new Monosyne.Actions.Interval.InterpolateIntervalAction<float>();
        public Monosyne.Scene.V3.FadeNode Node { get; set; }
        public void AnimateFadeIn() => Node.Fade = MaxFade;
        public void AnimateFadeOut() => Node.Fade = 0;
    }
}

namespace Monosyne.Ext.Scene.Renderers
{
    /// <summary>Draws a fade node as a rectangle of one colour over the projection (the stand-in keeps the colour).</summary>
    public class ColoredProjectionRectangleFadeRenderer
    {
        public ColoredProjectionRectangleFadeRenderer(Monosyne.Graphics.RenderSupport renderSupport, Color color) { Color = color; }
        public Color Color { get; }
    }
}

namespace Monosyne.Ext
{
    /// <summary>The text an enum member stands for (in server data and the like).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ValueAttribute : Attribute
    {
        public ValueAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    public static class EnumExtensions
    {
        /// <summary>The [Value] text of an enum member (its name when it has none).</summary>
        public static string Value(this Enum member) => ValueOf(member.GetType().GetField(member.ToString())) ?? member.ToString();

        /// <summary>The text of a field's [Value] attribute: this one, or the program's own of that name.</summary>
        private static string ValueOf(FieldInfo field)
        {
            if (field == null) return null;
            foreach (var a in field.GetCustomAttributes(false))
                if (a.GetType().Name == nameof(ValueAttribute))
                    return a.GetType().GetProperty("Value")?.GetValue(a) as string;
            return null;
        }

        /// <summary>The enum member whose [Value] (or name) is this text; the default when none is.</summary>
        public static T ParseValuedEnum<T>(this string text, T defaultValue, bool ignoreCase = false) where T : struct
        {
            if (text == null) return defaultValue;
            var cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var v = ValueOf(f);
                if (string.Equals(v, text, cmp) || string.Equals(f.Name, text, cmp)) return (T)f.GetValue(null);
            }
            return defaultValue;
        }
        public static T ParseValuedEnum<T>(this string text) where T : struct => ParseValuedEnum(text, default(T));
    }
}

namespace Monosyne.Entities
{
    /// <summary>An entity: components kept by index (or name).</summary>
    public class Entity
    {
        private readonly Dictionary<object, object> _components = new Dictionary<object, object>();
        public Entity() { }
        public Entity(Engine engine) { Engine = engine; }
        public Engine Engine { get; internal set; }
        public int Id { get; set; }
        public bool RemoveComponent(string componentName) => Engine != null ? Remove(Engine.GetComponentIndex(componentName)) : Remove(componentName);
        public bool RemoveComponent(Index index) => Remove(index);
        public bool IsRegistered { get; private set; }
        public T Get<T>(object key) => _components.TryGetValue(Key(key), out var v) && v is T t ? t : default(T);
        public Entity Set<T>(object key, T value) { _components[Key(key)] = value; return this; }
        /// <summary>A component's key: its index (by name through the engine, or a typed component's index).</summary>
        private object Key(object key) => key is string s && Engine != null ? Engine.GetComponentIndex(s).Value
            : key is Index i ? i.Value : key?.GetType().GetProperty("Index")?.GetValue(key) is Index c ? c.Value : key;
        public Entity Add<T>(object key, T value) => Set(key, value);
        public Entity AddComponent<T>(object key, T value) => Set(key, value);
        public bool Has(object key) => _components.ContainsKey(Key(key));
        public bool Remove(object key) => _components.Remove(Key(key));
        public bool Remove<T>(object key) => Remove(key);
        public void Register() { if (IsRegistered) return; IsRegistered = true; Engine?.AddEntity(this); }
        public void Unregister() { if (!IsRegistered) return; IsRegistered = false; Engine?.RemoveEntity(this); }
    }

    public struct Index
    {
        public Index(int value) { Value = value; }
        public int Value { get; }
        public static implicit operator int(Index i) => i.Value;
    }

    public class Filter
    {
        public Filter(Func<Entity, bool> predicate) { Predicate = predicate; }
        public Func<Entity, bool> Predicate { get; }
    }

    public interface IArrayHolder<T>
    {
        T[] Array { get; }
        int Count { get; }
    }

    /// <summary>An array as it is now (a filter's holder reads the engine's entities each time).</summary>
    public class ArrayHolder<T> : IArrayHolder<T>
    {
        private readonly Func<T[]> _read;
        public ArrayHolder(T[] array) { _read = () => array; }
        public ArrayHolder(Func<T[]> read) { _read = read; }
        public T[] Array => _read();
        public int Count => Array.Length;
    }

    /// <summary>The entities and their component indexes; filters pick entities that have a component.</summary>
    public class Engine
    {
        private readonly Dictionary<string, int> _indexes = new Dictionary<string, int>();
        private readonly List<Entity> _entities = new List<Entity>();
        public Index GetComponentIndex(string componentName)
        {
            if (!_indexes.TryGetValue(componentName, out var i)) _indexes[componentName] = i = _indexes.Count;
            return new Index(i);
        }
        public Entity CreateEntity() { var e = new Entity(this) { Id = _entities.Count + 1 }; AddEntity(e); return e; }
        public void AddEntity(Entity entity) { entity.Engine = this; if (!_entities.Contains(entity)) _entities.Add(entity); if (!entity.IsRegistered) entity.Register(); }
        public void RemoveEntity(Entity entity) { if (_entities.Remove(entity) && entity.IsRegistered) entity.Unregister(); }
        private readonly List<AbstractSystem> _systems = new List<AbstractSystem>();
        public IArrayHolder<Entity> GetAllEntities() => new ArrayHolder<Entity>(() => _entities.ToArray());
        /// <summary>The entities that pass the filter, read anew each time.</summary>
        public IArrayHolder<Entity> GetEntities(Filter filter) => new ArrayHolder<Entity>(() => _entities.Where(filter.Predicate).ToArray());
        public void AddSystem(AbstractSystem system) { if (!_systems.Contains(system)) _systems.Add(system); }
        public void RemoveSystem(AbstractSystem system) => _systems.Remove(system);
        /// <summary>Runs the registered systems in their update order.</summary>
        public void Update(GameTime time) { foreach (var system in _systems.OrderBy(s => s.UpdateOrder).ToList()) system.Update(time); }
        /// <summary>Entities that have all these components.</summary>
        public Filter GetFilterByIndex(params Index[] indexes) => new Filter(e => indexes.All(i => e.Has(i)));
        public Filter GetFilterByIndex(int index) => GetFilterByIndex(new Index(index));
        /// <summary>Entities that have all these (named) components.</summary>
        public Filter GetFilterByName(params string[] componentNames) => GetFilterByIndex(componentNames.Select(GetComponentIndex).ToArray());
        public void RemoveEntitiesByFilter(string componentName) => RemoveEntitiesByFilter(GetFilterByIndex(GetComponentIndex(componentName)));
        public void RemoveEntitiesByFilter(Filter filter) { foreach (var e in _entities.Where(filter.Predicate).ToList()) RemoveEntity(e); }
    }

    /// <summary>A system of the entities engine: once registered, the engine runs it each tick, in update order.</summary>
    public abstract class AbstractSystem
    {
        protected AbstractSystem() { }
        protected AbstractSystem(Engine engine) { Engine = engine; }
        public Engine Engine { get; }
        public int UpdateOrder { get; set; }
        public bool IsRegistered { get; private set; }
        public void Register() { IsRegistered = true; Engine?.AddSystem(this); }
        public void Unregister() { IsRegistered = false; Engine?.RemoveSystem(this); }
        public virtual void Update(GameTime time) { }
    }
}

namespace Monosyne.Scene.V3.Iso
{
    public enum IsoDirection { None, N, NE, E, SE, S, SW, W, NW, North = N, NorthEast = NE, East = E, SouthEast = SE, South = S, SouthWest = SW, West = W, NorthWest = NW }
    /// <summary>A cell of the iso tile map: its column and row.</summary>
    public struct TileIndex : IEquatable<TileIndex>
    {
        public TileIndex(int column, int row) { Column = column; Row = row; }
        public int Row { get; set; }
        public int Column { get; set; }
        public bool Equals(TileIndex other) => Row == other.Row && Column == other.Column;
        public static bool Equals(ref TileIndex first, ref TileIndex second) => first.Equals(second);
        public override bool Equals(object obj) => obj is TileIndex other && Equals(other);
        public override int GetHashCode() => Column * 397 ^ Row;
        public override string ToString() => $"({Column}, {Row})";
    }

    /// <summary>What a cell of the map holds: the container its views are drawn in, and the data node put on it.</summary>
    public class TileData
    {
        public TileData(TileIndex index, ContainerNode view) { Index = index; View = view; }
        public TileIndex Index { get; }
        public ContainerNode View { get; }
        public AbstractNode Data { get; set; }
    }

    /// <summary>
    /// The cells of an iso tile map. Each cell that is given a view gets a container node (its tile view) in the
    /// map's node, placed where the cell lies on the diamond grid.
    /// </summary>
    public class TileMap
    {
        private readonly Dictionary<TileIndex, TileData> _tiles = new Dictionary<TileIndex, TileData>();

        public TileMap() { }
        public TileMap(ContainerNode holder) { Holder = holder; }

        /// <summary>The node the tile views are children of.</summary>
        public ContainerNode Holder { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public float TileWidth { get; set; } = 256;
        public float TileHeight { get; set; } = 128;
        public IEnumerable<TileData> Tiles => _tiles.Values;

        /// <summary>Where the cell's centre lies in the map node.</summary>
        public Vector2D GetTilePosition(ref TileIndex index) =>
            new Vector2D((index.Column - index.Row) * TileWidth / 2, (index.Column + index.Row) * TileHeight / 2);

        public bool HasTileView(ref TileIndex index) => _tiles.ContainsKey(index);

        /// <summary>The cell's data, its tile view made when the cell has none yet.</summary>
        public TileData GetData(ref TileIndex index)
        {
            if (_tiles.TryGetValue(index, out var data))
                return data;
            var view = new ContainerNode { Name = $"tile_{index.Column}_{index.Row}" };
            view.TransformModel.Position = GetTilePosition(ref index);
            view.DrawOrder = index.Column + index.Row;
            Holder?.AddChild(view);
            data = new TileData(index, view);
            _tiles[index] = data;
            return data;
        }

        /// <summary>Puts a node on the cell (in its tile view).</summary>
        public void SetTileData(ref TileIndex index, AbstractNode node)
        {
            var data = GetData(ref index);
            if (node == null)
                return;
            data.View.AddChild(node);
            data.Data = node;
        }

        /// <summary>Takes the cell's tile view (and what is on it) off the map.</summary>
        public void RemoveTileView(ref TileIndex index)
        {
            if (!_tiles.TryGetValue(index, out var data))
                return;
            _tiles.Remove(index);
            Holder?.RemoveChild(data.View);
        }
    }

    /// <summary>A node showing an iso tile map, with the characters that walk on it.</summary>
    public class TileMapNode : ControlNode
    {
        private readonly List<Character> _characters = new List<Character>();

        public TileMapNode() { Map = new TileMap(this); }

        public TileMap Map { get; }
        public IReadOnlyList<Character> Characters => _characters;
        public bool EnableCulling { get; set; }
        public RectangleF CullRect { get; set; }

        /// <summary>Puts the character on the map at the cell.</summary>
        public void AddCharacter(Character character, ref TileIndex position)
        {
            _characters.Add(character);
            if (character.View<AbstractNode>() is AbstractNode view)
                AddChild(view);
            SetCharacterPosition(character, ref position);
        }

        public void RemoveCharacter(Character character)
        {
            if (_characters.Remove(character) && character.View<AbstractNode>() is AbstractNode view)
                RemoveChild(view);
        }

        /// <summary>Puts the character at the cell at once.</summary>
        public void SetCharacterPosition(Character character, ref TileIndex position)
        {
            character.Position = position;
            if (character.View<AbstractNode>() is AbstractNode view)
                view.TransformModel.Position = Map.GetTilePosition(ref position);
        }

        /// <summary>The action that walks the character to the cell, at its speed (pixels a millisecond); it is at the cell when the action ends.</summary>
        public Monosyne.Actions.AbstractAction GetMoveCharacterAction(Character character, TileIndex target)
        {
            var view = character.View<AbstractNode>();
            var to = Map.GetTilePosition(ref target);
            var from = view?.TransformModel.Position ?? to;
            var distance = (float)System.Math.Sqrt((to.X - from.X) * (to.X - from.X) + (to.Y - from.Y) * (to.Y - from.Y));
            var action = new Monosyne.Ext.Actions.Move.MoveToPosition(view, to, character.Speed > 0 ? distance / character.Speed : 0);
            action.Done += () => character.Position = target;
            return action;
        }
    }

    /// <summary>A character on a tile map: its view node, the cell it stands on and its walking speed.</summary>
    public class Character
    {
        private readonly AbstractNode _view;

        public Character(AbstractNode view) { _view = view; }

        public float Speed { get; set; }
        public TileIndex Position { get; set; }

        public T View<T>() where T : class => _view as T;
    }
}
