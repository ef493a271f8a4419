/*
 * Exposes the machine environment's reel engine as a component. Every property, event and method
 * routes through the single virtual Engine property, so a derived class that overrides Engine, as
 * the rhombus decorator does, redirects all of them at once. Reels are run per index: Start with a
 * velocity and acceleration time, then Stop or NudgeReel with win tapes. Stopped icons and
 * entities are then read back through the Get methods. No state is kept here; values and
 * subscriptions live on the engine.
 */
using Monosyne;
using Monosyne.Entities;
using ReelsEngine;
using ReelsEngine.EntityTools;
using ReelsEngine.ReelsSceneObjects;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Slot.Components;

namespace TelmeRia.Shared.Slot.EnvironmentComponents.Decorators
{
    /// <summary>The slot's reel engine as a service: every call goes to the machine environment's reel engine.</summary>
    public class ReelEngineDecoratorComponent : SlotComponent, IReelEngine
    {
        /// <summary>
        /// Virtual and read per call. Overriding it is the one way to change the target, because no
        /// member touches MachineEnvironment.ReelEngine directly.
        /// </summary>
        protected virtual IReelEngine Engine => MachineEnvironment.ReelEngine;

        public IReelsConfig ReelConfig => Engine.ReelConfig;
        public InternalReelsConfig InternalConfig => Engine.InternalConfig;
        public Engine EntitiesEngine => Engine.EntitiesEngine;
        public EntityComponentCollection EntityComponents => Engine.EntityComponents;
        public EntityCache EntityCache => Engine.EntityCache;
        public IIconModel IconModel => Engine.IconModel;
        public IIconEnumerator IconEnumerator => Engine.IconEnumerator;
        public IReelsIconsObject IconRenderObject => Engine.IconRenderObject;
        public IReelsIconsObject AnimIconRenderObject => Engine.AnimIconRenderObject;

        public void Update(GameTime gameTime) => Engine.Update(gameTime);

        /// <summary>
        /// Active is both read and written on the engine, so setting it here toggles the shared
        /// engine for every holder.
        /// </summary>
        public bool Active
        {
            get => Engine.Active;
            set => Engine.Active = value;
        }

        /// <summary>
        /// Event accessors forward add and remove. A handler sits on the engine that Engine
        /// returned at subscription, so unsubscribe while the same engine is current.
        /// </summary>
        public event Action<int> ReelStoped { add => Engine.ReelStoped += value; remove => Engine.ReelStoped -= value; }
        public event Action<int> ReelAccelerated { add => Engine.ReelAccelerated += value; remove => Engine.ReelAccelerated -= value; }
        public event Action<int> ReelDirectionChange { add => Engine.ReelDirectionChange += value; remove => Engine.ReelDirectionChange -= value; }
        public event Action SlotsStoped { add => Engine.SlotsStoped += value; remove => Engine.SlotsStoped -= value; }
        public event Action SlotsAccelerated { add => Engine.SlotsAccelerated += value; remove => Engine.SlotsAccelerated -= value; }

        /// <summary>
        /// Reel indexes, velocities, times and win tapes go on to the engine unchanged; any range
        /// check is the engine's.
        /// </summary>
        public void Start(int reelIndex, Vector2D velocity, float accelerationTime) => Engine.Start(reelIndex, velocity, accelerationTime);
        public void Stop(int reelIndex, IEnumerable<int> winTapes) => Engine.Stop(reelIndex, winTapes);
        public void ChangeVelocity(int reelIndex, Vector2D velocity, float time) => Engine.ChangeVelocity(reelIndex, velocity, time);
        public Entity GetStopedEntity(int reelIndex, int lineIndex) => Engine.GetStopedEntity(reelIndex, lineIndex);
        public Entity GetForceStopedEntity(int reelIndex, int lineIndex) => Engine.GetForceStopedEntity(reelIndex, lineIndex);
        public int GetStopedIconIndex(int reelIndex, int lineIndex) => Engine.GetStopedIconIndex(reelIndex, lineIndex);
        /// <summary>
        /// The defaults of an empty animation name, a null done callback and a default
        /// CancellationToken are passed through as they are. The default token can never be
        /// cancelled, so the async form then runs until the engine completes it.
        /// </summary>
        public void StartAnimation(Entity entity, string animation = "", Action done = null) => Engine.StartAnimation(entity, animation, done);
        public Task StartAnimationAsync(Entity entity, string animation = "", CancellationToken token = default(CancellationToken)) => Engine.StartAnimationAsync(entity, animation, token);
        public void StopAnimation(Entity entity, string animation = "") => Engine.StopAnimation(entity, animation);
        public void StopAllAnimations() => Engine.StopAllAnimations();
        public void SetVisible(Entity entity, bool visible) => Engine.SetVisible(entity, visible);
        /// <summary>
        /// The Point cell goes to the engine, which does the conversion to a position.
        /// </summary>
        public Vector2D GetIconPositionOnReels(Point cell) => Engine.GetIconPositionOnReels(cell);
        public Vector2D GetIconMiddlePosition(Entity entity) => Engine.GetIconMiddlePosition(entity);
        public void NudgeReel(int reelIndex, uint offset, IEnumerable<int> winTape, Vector2D velocity) => Engine.NudgeReel(reelIndex, offset, winTape, velocity);
    }
}
