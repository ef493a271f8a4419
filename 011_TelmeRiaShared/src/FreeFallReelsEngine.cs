/*
 * Lays out a slot reel grid as one entity per reel cell and moves single entities to a target
 * line. Initialize runs the base setup and then builds an EntityHelper over the same entity engine
 * and config. Hide and move requests go through that helper, with velocity converted to per-frame
 * units. The async move waits for the EntityStoped event for that entity. CreateSystems replaces
 * the base movement and braking systems and moves acceleration handling to an after-acceleration
 * system.
 */
using TelmeRia.Core;
using TelmeRia.Slot.SlotCommon.Slot57;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace TelmeRia.Shared.Slot.SlotCommon.Slot57
{
    public class FreeFallReelsEngine : ReelEngine
    {
        /// <summary>
        /// Only set in Initialize, so HideEntity and the move methods need Initialize to have run
        /// first.
        /// </summary>
        private EntityHelper _entityHelper;

        public FreeFallReelsEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, bool fixFirstLineShift) : base(game, iconRenderObject,
            animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        public override ReelEngine Initialize()
        {
            // Runs first so EntitiesEngine and InternalConfig exist before the helper captures
            // them.
            base.Initialize();
            _entityHelper = new EntityHelper(EntitiesEngine, InternalConfig);
            return this;
        }

        protected override void CreateEntities()
        {
            for (var x = 0; x < InternalConfig.ReelCount; x++)
            {
                // Row where this reel's top line starts. Example: LineCount 5, Offset.Y -100 and
                // SymbolSize.Y 200 give 100/200 + 1 = 1.5, cast to 1, so startY is 4.
                var startY = InternalConfig.LineCount
                    - (int)(Math.Abs(InternalConfig.Offset.Y) / InternalConfig.SymbolSize.Y + 1);

                for (var y = InternalConfig.LineCount - 1; y >= 0; y--)
                {
                    var entity = new Entity(EntitiesEngine);
                    entity.AddComponent(ComponentNames.Position,
                        new Vector2D((float)Math.Ceiling(x * InternalConfig.SymbolSize.X + InternalConfig.Offset.X), startY * InternalConfig.SymbolSize.Y));
                    // Counts up from 0 as y goes down, so line LineCount-1 gets index 0.
                    var enumrationIndex = (uint)(InternalConfig.LineCount - y - 1);
                    // Indexes below the visible ReelConfig.LineCount take initial symbols; any
                    // extra internal lines take follow-on symbols.
                    var drawableIndex = enumrationIndex < ReelConfig.LineCount
                        ? IconEnumerator.GetInitial(x, enumrationIndex)
                        : IconEnumerator.GetNext(x, enumrationIndex);
                    entity.AddComponent(ComponentNames.DrawableIndex, drawableIndex);
                    entity.AddComponent(ComponentNames.ReelIndex, x);
                    entity.AddComponent(ComponentNames.LineIndex, y);
                    entity.AddComponent(ComponentNames.EnumerationIndex, enumrationIndex);
                    entity.AddComponent(ComponentNames.Visible, true);
                    entity.Register();
                    EntityCache[x, y] = entity;
                    startY --;
                }
            }
            // Separate entity holding an empty set of interval actions under the ProcessAnimation
            // component.
            var anumationEntity = new Entity(EntitiesEngine);
            anumationEntity.AddComponent(ComponentNames.ProcessAnimation, new SetArray<AbstractIntervalAction>());
            
            anumationEntity.Register();
        }

        protected override void CreateInternalConfig(IReelsConfig config)
        {
            InternalConfig = new Slot57InternalReelsConfig(config);
        }

        public void HideEntity(Entity entity)
        {
            _entityHelper.HideEntity(entity);
        }

        public void MoveEntityTo(Entity entity, int toLine, Vector2D velocity)
        {
            // Velocity is given per unit of time and converted to frames before the helper uses
            // it.
            _entityHelper.MoveEntityTo(entity, toLine, ToVectorInFrames(velocity));
        }

        public async Task MoveEntityToAsync(Entity entity, int toLine, Vector2D velocity, CancellationToken token)
        {
            // A null entity returns a completed task without moving anything.
            if (entity == null)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                return;
            }
            var taskSource = new TaskCompletionSource<Unit>();
            Action<Entity> onEntityStoped = null;
            // The handler removes itself once the matching entity stops, so it fires only once.
            onEntityStoped = e =>
            {
                if (e == entity)
                {
                    EntityStoped -= onEntityStoped;
                    taskSource.TrySetResult(Unit.Nothing);
                }
            };
            // Subscribing before the move is queued means a stop raised while the command runs is
            // not missed.
            EntityStoped += onEntityStoped;

            CommandSystem.Execute(() =>
            {
                _entityHelper.MoveEntityTo(entity, toLine, ToVectorInFrames(velocity));
            });
            // Cancelling the token cancels the task, so the await throws instead of waiting for
            // the stop.
            using (token.Register(() => taskSource.TrySetCanceled()))
                await taskSource.Task;
        }

        protected virtual AfterAccelerationSystem CreateAfterAccelerationSystem() =>
            new AfterAccelerationSystem(EntitiesEngine, InternalConfig, 0);

        protected override void CreateSystems()
        {
            base.CreateSystems();
            // base.CreateSystems must run first so this system and BrakingCalculationSystem exist
            // to unregister.
            MovementSystemSystem.Unregister();
            MovementSystemSystem = new FreeFallMovementSystem(EntitiesEngine, InternalConfig, EntityComponents);
            MovementSystemSystem.UpdateOrder = 600;
            MovementSystemSystem.Register();

            // The base acceleration system is not unregistered here. Only its event is detached,
            // so OnEntityAccelerated is raised by the after-acceleration system alone.
            AccelerationSystem.EntityAccelerated -= OnEntityAccelerated;
            var afterAccelerationSystem = CreateAfterAccelerationSystem();
            afterAccelerationSystem.EntityAccelerated += OnEntityAccelerated;
            afterAccelerationSystem.UpdateOrder = 701;
            afterAccelerationSystem.Register();
            var brakingCalculationSystem = new BrakingCalculationSystem(EntitiesEngine, InternalConfig, IconEnumerator);
            // The new braking system takes the old one's place at update order 701, the same order
            // as after-acceleration.
            BrakingCalculationSystem.Unregister();
            brakingCalculationSystem.UpdateOrder = 701;
            brakingCalculationSystem.Register();
        }
    }
}
