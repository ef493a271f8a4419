// Stand-in for the older Monosyne scene API (SceneObject and its sprite and text objects, the object's model, the
// complex component, FastString, and the older actions SequenceAction, FuncAction, EmptyAction). Plain like the V3
// nodes: objects keep their model (position, size) and text; a sprite is loaded at once; actions end at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace Monosyne
{
    /// <summary>A string kept once (the engine interns them): state and event ids.</summary>
    public sealed class FastString : IEquatable<FastString>
    {
        private static readonly Dictionary<string, FastString> Made = new Dictionary<string, FastString>();
        private FastString(string value) { String = value; }
        public string String { get; }
        public static FastString Make(string value)
        {
            value = value ?? string.Empty;
            lock (Made)
            {
                if (!Made.TryGetValue(value, out var made)) Made[value] = made = new FastString(value);
                return made;
            }
        }
        public static implicit operator string(FastString value) => value?.String;
        public bool Equals(FastString other) => other != null && other.String == String;
        public override bool Equals(object obj) => obj is FastString other && Equals(other);
        public override int GetHashCode() => String.GetHashCode();
        public override string ToString() => String;
    }

    public static class FastStringExtensions
    {
        /// <summary>The enum member's name as a FastString.</summary>
        public static FastString ToFastString(this Enum value) => FastString.Make(value.ToString());
    }
}

namespace Monosyne.Components
{
    /// <summary>A component made of components (its children).</summary>
    public abstract class ComplexGameComponent : GameComponent
    {
        public ComplexComponents Components => new ComplexComponents(Children);
    }

    /// <summary>The components of a complex component.</summary>
    public class ComplexComponents
    {
        public ComplexComponents(IEnumerable<GameComponent> all) { All = all.ToList(); }
        public IReadOnlyList<GameComponent> All { get; }
    }
}

namespace Monosyne.Scene.V2
{
    /// <summary>An older scene object's model: where it is, its size, and whether it changed since last worked out.</summary>
    public class SceneObjectModel
    {
        public Vector2D Position { get; set; }
        public Size Size { get; set; }
        public int Dirty { get; set; }
        /// <summary>Works out the world place from the parent's model (the stand-in keeps local places: it marks the model clean).</summary>
        public void CalculateWorldParams(SceneObjectModel parentModel) => Dirty = 0;
    }

    public partial class SceneObject
    {
        public SceneObjectModel Model { get; } = new SceneObjectModel();
        /// <summary>The parent, when it is a scene object.</summary>
        public SceneObject SceneParent => Parent as SceneObject;
    }

    /// <summary>The sprite of a sprite object: its frame sheet and the frame shown.</summary>
    public class SceneSprite
    {
        public Monosyne.Sprite.SpriteFrameSheet SpriteFrameSheet { get; set; } = new Monosyne.Sprite.SpriteFrameSheet();
        public int Frame { get; set; }
        public bool IsLoaded { get; private set; }
        /// <summary>Loads the sprite's images (the stand-in has none to load).</summary>
        public Task LoadAsync() { IsLoaded = true; return Task.CompletedTask; }
    }

    public abstract class BaseSpriteSceneObject : SceneObject
    {
        public SceneSprite Sprite { get; } = new SceneSprite();
    }

    public class SpriteSceneObject : BaseSpriteSceneObject { }

    /// <summary>A text label of the older scene graph: keeps its text.</summary>
    public class BaseTextLabel : SceneObject
    {
        public Monosyne.Renderers.TextRenderer TextLineRenderer { get; } = new Monosyne.Renderers.TextRenderer();
        public string Text { get => TextLineRenderer.Text; set => TextLineRenderer.Text = value; }
    }
}

namespace Monosyne.Sprite
{
    /// <summary>A frame of a sprite sheet and its size.</summary>
    public class SpriteFrame
    {
        public SpriteFrame(string name, Size dimension) { Name = name; Dimension = dimension; }
        public string Name { get; }
        public Size Dimension { get; }
    }

    public partial class SpriteFrameSheet
    {
        /// <summary>The sheet's frames (the stand-in has no images, so each is of no size).</summary>
        public SpriteFrame[] GetFrames() => Frames.Select(f => new SpriteFrame(f, Size.Empty)).ToArray();
    }
}

namespace Monosyne.Actions
{
    /// <summary>Runs its actions one after the other (the older name).</summary>
    public class SequenceAction : SeriesAction
    {
        public SequenceAction(params AbstractAction[] actions) : base(actions) { }
    }

    /// <summary>Calls a function (the older name).</summary>
    public class FuncAction : FuncIntervalAction
    {
        public FuncAction(Action func, bool isInstant = false) : base(func, isInstant: isInstant) { }
    }

    /// <summary>Waits its time (the stand-in's ends at once).</summary>
    public class EmptyAction : Interval.EmptyIntervalAction
    {
        public EmptyAction WithDuration(float durationInMilliseconds) { DurationInMilliseconds = durationInMilliseconds; return this; }
    }
}
