/*
 * Reel engine variant that lets the base build its systems and then changes them. It adds an
 * entity cache mapping system, swaps in the custom animation system, and rebuilds the command
 * system around that new system. Both constructors only forward their arguments; the second one
 * also passes the mirrored-frames flag to the base.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using ReelsEngine.Systems;
namespace TelmeRia.Slot.Slot.Slot355.Features.ReelEngine
{
    internal class Slot355ReelEngine : TelmeRia.Core.ReelEngine
    {
        protected IEntityCache entityCache;
        protected EntityCacheMappingSystem entityCacheMappingSystem;

        public Slot355ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator,
            bool fixFirstLineShift = false) : base(game,
            iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
        }

        // 366's (mirrored reel frames): a second constructor, as engines are made by reflection with an argument list
        public Slot355ReelEngine(Game game, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject,
            IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator,
            bool mirrorReelFramesAddPosition, bool fixFirstLineShift = false) : base(game,
            iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift, mirrorReelFramesAddPosition)
        {
        }

        protected override void CreateSystems()
        {
            base.CreateSystems();
            this.entityCache = this.EntityCache;
            this.entityCacheMappingSystem = new EntityCacheMappingSystem(this.EntitiesEngine, this.entityCache,
                this.EntityComponents);
            // The mapping system works over the cache taken from the base engine just above and
            // runs at update order 1000.
            this.entityCacheMappingSystem.UpdateOrder = 1000;
            this.entityCacheMappingSystem.Register();

            // The replacement keeps the old system's update order, so it runs at the same point in
            // each update. Its start and stop events are forwarded to the engine's own handlers.
            var updateOrder = AnimationSystem.UpdateOrder;
            AnimationSystem.Unregister();
            var animationSystem = new Slot355AnimationSystem(EntitiesEngine, IconModel, EntityComponents)
            {
                UpdateOrder = updateOrder
            };
            animationSystem.OnAnimationStarted += OnAnimationStarted;
            animationSystem.OnAnimStopped += OnAnimationStopped;
            AnimationSystem = animationSystem;

            // The command system is constructed with a reference to the animation system, so it is
            // recreated after the swap. Keeping the old one would leave it driving the
            // unregistered system. The new one takes over the previous update order.
            var commandSystemUpdateOrder = CommandSystem.UpdateOrder;
            CommandSystem.Unregister();
            CommandSystem = new CommandSystem(EntitiesEngine, AnimationSystem, BrakingSystem, AccelerationSystem,
                RenderSystem)
            {
                UpdateOrder = commandSystemUpdateOrder
            };
            CommandSystem.Register();

            // The animation system is registered last, after the command system has been built
            // around it.
            AnimationSystem.Register();
        }
    }
}
