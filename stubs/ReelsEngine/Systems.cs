// Stand-in for the reel engine's inner systems (ReelsEngine.Systems: movement, acceleration, braking, animation,
// render and command systems, the nudge system; the entity helper, the velocity interpolation and the entity cache).
// Plain: the systems register with the entities engine and tick in update order, but the stand-in's reels stop at
// once (ReelEngine.Stop), so there is nothing left for them to move; a command runs at once, an entity moved to a
// line is there at once (and the reel engine says it stopped), an icon animation is recorded and ends at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.EntityTools;
using ReelsEngine.ReelsSceneObjects;

namespace Monosyne.Utils
{
    /// <summary>A set kept in an array: Add tells whether the item was new.</summary>
    public class SetArray<T>
    {
        private readonly List<T> _items = new List<T>();
        public bool Add(T item) { if (_items.Contains(item)) return false; _items.Add(item); return true; }
        public bool Remove(T item) => _items.Remove(item);
        public T[] Array => _items.ToArray();
        public int Count => _items.Count;
    }

    /// <summary>Integrates a velocity interpolation over its time: the distance it covers.</summary>
    public class IntegrationHelper
    {
        public float Integrate(ReelsEngine.Components.VelocityInterpolation interpolation, float precision)
        {
            if (precision <= 0 || interpolation.Time <= 0) return 0;
            var sum = 0f;
            for (var t = 0f; t < 1f; t += precision) sum += interpolation.GetVelocity(t).Y * precision;
            return sum * interpolation.Time;
        }
    }
}

namespace ReelsEngine.Components
{
    /// <summary>A velocity going from one value to another over a time, along a time function.</summary>
    public class VelocityInterpolation
    {
        public float Time { get; private set; }
        public Vector2D From { get; private set; }
        public Vector2D To { get; private set; }
        public Func<Vector2D, Vector2D, float, Vector2D> Interpolation { get; private set; } = Vector2D.LinearInterpolation;
        public Func<float, float> TimeFunction { get; private set; } = t => t;

        public VelocityInterpolation WithParameters(float time, Vector2D from, Vector2D to = default, Func<Vector2D, Vector2D, float, Vector2D> interpolation = null)
        {
            Time = time; From = from; To = to; Interpolation = interpolation ?? Vector2D.LinearInterpolation;
            return this;
        }

        public VelocityInterpolation WithTimeFunction(Func<float, float> timeFunction)
        {
            TimeFunction = timeFunction ?? (t => t);
            return this;
        }

        /// <summary>A time function given as an interpolation (from, to, part): it is read from 0 to 1.</summary>
        public VelocityInterpolation WithTimeFunction(Func<float, float, float, float> interpolation) =>
            WithTimeFunction(interpolation == null ? null : new Func<float, float>(t => interpolation(0, 1, t)));

        /// <summary>The velocity at a part (0..1) of the time.</summary>
        public Vector2D GetVelocity(float part) => Interpolation(From, To, TimeFunction(Math.Max(0, Math.Min(1, part))));
    }

    /// <summary>Where an entity was and how fast it went when its reel was told to stop.</summary>
    public class BrakingCalculationInfo
    {
        public Vector2D Position { get; set; }
        public Vector2D Velocity { get; set; }
        public Vector2D Offset { get; set; }
    }

    /// <summary>How far (in cells) and how fast a nudged entity moves.</summary>
    public class NudgeCalculationInfo
    {
        public Vector2D Velocity { get; set; }
        public int EnumerationOffset { get; set; }
    }
}

namespace ReelsEngine
{
    /// <summary>The entities engine of a reel engine: it tells the reel engine when an entity has stopped.</summary>
    internal class ReelEntitiesEngine : Engine
    {
        public event Action<Entity> EntityStopped;
        public void OnEntityStopped(Entity entity) => EntityStopped?.Invoke(entity);
    }

    /// <summary>Hides reel entities and moves them to a line (at once).</summary>
    public class EntityHelper
    {
        private readonly Engine _engine;
        private readonly InternalReelsConfig _config;

        public EntityHelper(Engine engine, InternalReelsConfig config) { _engine = engine; _config = config; }

        public void HideEntity(Entity entity) => entity?.Set(_engine.GetComponentIndex(ComponentNames.Visible), false);

        /// <summary>Puts the entity on the line; it has stopped there.</summary>
        public void MoveEntityTo(Entity entity, int toLine, Vector2D velocity)
        {
            if (entity == null) return;
            var position = entity.Get<Vector2D>(_engine.GetComponentIndex(ComponentNames.Position));
            entity.Set(_engine.GetComponentIndex(ComponentNames.Position), new Vector2D(position.X, toLine * _config.SymbolSize.Y));
            entity.Set(_engine.GetComponentIndex(ComponentNames.LineIndex), toLine);
            (_engine as ReelEntitiesEngine)?.OnEntityStopped(entity);
        }
    }

    /// <summary>The reel entities by cell, for a number of reels.</summary>
    public class DefaultEntityCache : EntityCache
    {
        public DefaultEntityCache(int reelCount) { ReelCount = reelCount; }
        public int ReelCount { get; }
    }

    /// <summary>Tells when the entities of a spinning reel have reached their speed (the stand-in's reels start at
    /// full speed, so it has nothing to tell); the shift is where a reel's first entity starts.</summary>
    public class AfterAccelerationSystem : AbstractSystem
    {
        public AfterAccelerationSystem(Engine engine, InternalReelsConfig config, float shift) : base(engine) { Config = config; Shift = shift; }
        public InternalReelsConfig Config { get; }
        public float Shift { get; }
        public event Action<Entity> EntityAccelerated;
        protected void OnEntityAccelerated(Entity entity) => EntityAccelerated?.Invoke(entity);
    }
}

namespace ReelsEngine.Systems
{
    /// <summary>A system of the reel entities, with their typed components.</summary>
    public abstract class ReelSystem : AbstractSystem
    {
        protected ReelSystem(Engine engine, EntityComponentCollection components) : base(engine) { Components = components; }
        public EntityComponentCollection Components { get; }
    }

    /// <summary>Moves the entities that have a velocity (the stand-in's reels stop at once, so none has).</summary>
    public class MovementSystem : ReelSystem
    {
        public MovementSystem(Engine engine, InternalReelsConfig config, EntityComponentCollection components) : base(engine, components) { Config = config; }
        public InternalReelsConfig Config { get; }
    }

    /// <summary>Raises the reel entities' speed when a reel starts.</summary>
    public class AccelerationSystem : ReelSystem
    {
        public AccelerationSystem(Engine engine, EntityComponentCollection components) : base(engine, components) { }
        public event Action<Entity> EntityAccelerated;
        protected void OnEntityAccelerated(Entity entity) => EntityAccelerated?.Invoke(entity);
    }

    /// <summary>Stops the entities of a reel: StopEntity notes where each was and how fast it went.</summary>
    public class BrakingSystem : ReelSystem
    {
        public BrakingSystem(Engine engine, EntityComponentCollection components) : base(engine, components) { }
        /// <summary>A reel's entities turned (reel index).</summary>
        public event Action<int> DirectionChange;
        protected void OnDirectionChange(int reel) => DirectionChange?.Invoke(reel);

        public void StopReel(int reel)
        {
            foreach (var entity in Engine.GetEntities(Engine.GetFilterByIndex(Components.ReelIndex.Index)).Array)
                if (entity.Get<int>(Components.ReelIndex.Index) == reel) StopEntity(entity);
        }

        protected virtual void StopEntity(Entity entity)
        {
            entity.Remove(Components.AccelerationInterpolate);
            entity.Add(Components.BrakingCalculationInfo, new BrakingCalculationInfo
            {
                Position = entity.Get(Components.Position),
                Velocity = entity.Get(Components.Velocity)
            });
        }
    }

    /// <summary>Works out where stopping entities end (the stand-in's reels stop at once: nothing to work out).</summary>
    public class BrakingCalculationSystem : AbstractSystem
    {
        public BrakingCalculationSystem(Engine engine, InternalReelsConfig config, IIconEnumerator iconEnumerator) : base(engine) { }
    }

    /// <summary>Keeps the stopped entities by cell.</summary>
    public class AfterBrakingSystem : AbstractSystem
    {
        public AfterBrakingSystem(Engine engine, EntityCache entityCache) : base(engine) { EntityCache = entityCache; }
        public EntityCache EntityCache { get; }
    }

    /// <summary>Plays the icons' animations: an animation is recorded on the entity and ends at once.</summary>
    public class AnimationSystem : ReelSystem
    {
        public AnimationSystem(Engine engine, IIconModel iconModel, EntityComponentCollection components) : base(engine, components)
        {
            IconModel = iconModel;
            ProcessAnimationEntities = engine.GetEntities(engine.GetFilterByIndex(components.ProcessAnimation.Index));
        }
        public IIconModel IconModel { get; }
        /// <summary>The entity that holds the animations now playing.</summary>
        public IArrayHolder<Entity> ProcessAnimationEntities { get; }
        public event Action<Entity> OnAnimStopped;

        public virtual void StartAnimation(Entity entity, string animation, Action onAnimEnded)
        {
            onAnimEnded?.Invoke();
        }

        public virtual void StopAnimation(Entity entity, string animation)
        {
            entity?.Remove(Components.DrawAnimation);
            OnAnimStopped?.Invoke(entity);
        }
    }

    /// <summary>Draws the visible entities' icons on the icons object.</summary>
    public class RenderSystem : ReelSystem
    {
        public RenderSystem(Engine engine, IReelsIconsObject iconsObject, EntityComponentCollection components) : base(engine, components) { IconsObject = iconsObject; }
        public IReelsIconsObject IconsObject { get; }
    }

    /// <summary>Runs the commands given to the reel systems (at once).</summary>
    public class CommandSystem : AbstractSystem
    {
        public CommandSystem(Engine engine, AnimationSystem animationSystem, BrakingSystem brakingSystem, AccelerationSystem accelerationSystem, RenderSystem renderSystem)
            : base(engine)
        {
            AnimationSystem = animationSystem; BrakingSystem = brakingSystem; AccelerationSystem = accelerationSystem; RenderSystem = renderSystem;
        }
        public AnimationSystem AnimationSystem { get; }
        public BrakingSystem BrakingSystem { get; }
        public AccelerationSystem AccelerationSystem { get; }
        public RenderSystem RenderSystem { get; }
        public void Execute(Action command) => command?.Invoke();
    }

    /// <summary>Keeps an entity cache in step with the entities' cells.</summary>
    public class EntityCacheMappingSystem : ReelSystem
    {
        public EntityCacheMappingSystem(Engine engine, IEntityCache entityCache, EntityComponentCollection components) : base(engine, components) { EntityCache = entityCache; }
        public IEntityCache EntityCache { get; }
    }

    /// <summary>Sets the icons of the entities that pass a place on the reels (they are set at the stop already).</summary>
    public class UpdateIconSystem : ReelSystem
    {
        public UpdateIconSystem(Engine engine, IIconEnumerator iconEnumerator, InternalReelsConfig config, EntityComponentCollection components)
            : base(engine, components) { IconEnumerator = iconEnumerator; Config = config; }
        public IIconEnumerator IconEnumerator { get; }
        public InternalReelsConfig Config { get; }
    }
}

namespace TelmeRia.Core.Nudging
{
    /// <summary>Moves a stopped reel on by some cells (the stand-in moves it at once: see ReelEngine.NudgeReel).</summary>
    public class NudgeReelSystem : ReelsEngine.Systems.ReelSystem
    {
        public NudgeReelSystem(Engine engine, IIconEnumerator enumerator, IReelsConfig config, EntityComponentCollection components) : base(engine, components)
        {
            Enumerator = enumerator; Config = config;
            Shifted = engine.GetEntities(engine.GetFilterByIndex(components.NudgeCalculationInfo.Index));
        }
        public IIconEnumerator Enumerator { get; }
        public IReelsConfig Config { get; }
        public float SymbolHeight => Config.SymbolSize.Y;
        /// <summary>The entities being nudged.</summary>
        public IArrayHolder<Entity> Shifted { get; }

        /// <summary>Nudges the reel by offset cells onto the win tape.</summary>
        public virtual void NugdeReel(int reel, uint offset, IList<int> winTape, Vector2D velocity) { }
    }
}
