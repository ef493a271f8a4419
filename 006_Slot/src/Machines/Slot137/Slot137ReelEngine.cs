/*
 * Reel engine for an animation layer drawn over a regular reel engine. When an animation starts on
 * one of its entities, the icon at the same reel and line in the regular engine is hidden, and it
 * is shown again when the animation stops. The component creates a Slot137ReelEngine for every
 * index. In ProcessEnvironment it deactivates the engine at _animEngineIndex (4 by default), makes
 * it the environment's ReelEngine and links it to engine 0. Until that link is set, the visibility
 * syncing does nothing.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using Monosyne.Utils;
using TelmeRia.Core;
using TelmeRia.Shared;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.ReelsSceneObjects;
using Monosyne.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot137.ReelsEngine
{
    internal class Slot137ReelEngine : global::TelmeRia.Core.ReelEngine
    {
        private readonly Index _reelIndex;
        private readonly Index _lineIndex;
        private global::TelmeRia.Core.ReelEngine _regularReelEngine;

        public Slot137ReelEngine(Game game,
                IReelsIconsObject iconRenderObject,
                IReelsIconsObject animIconRenderObject,
                IIconModel iconModel,
                IReelsConfig config,
                IIconEnumerator iconEnumerator,
                bool fixFirstLineShift = false
            )
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
            // Resolved once so SetEntityVisible can read each entity's reel and line position.
            _reelIndex = EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            _lineIndex = EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
        }

        public void SetRegularReelEngine(global::TelmeRia.Core.ReelEngine regularReelEngine)
        {
            _regularReelEngine = regularReelEngine;
        }

        public override void StartAnimation(Entity entity, string animation, Action onAnimEnded = null)
        {
            // The onAnimEnded callback is not forwarded; the base call always receives null.
            base.StartAnimation(entity, animation, null);
            SetEntityVisible(entity, false);
        }

        public override void StopAnimation(Entity entity, string animation)
        {
            base.StopAnimation(entity, animation);
            SetEntityVisible(entity, true);
        }

        private void SetEntityVisible(Entity entity, bool visible)
        {
            // Does nothing when no regular engine is linked or the entity is null.
            if (_regularReelEngine == null || entity == null)
            {
                return;
            }

            int reelIndex = entity.Get<int>(_reelIndex);
            int lineIndex = entity.Get<int>(_lineIndex);
            // Finds the regular engine's stopped icon at the same reel and line; if there is none,
            // nothing is hidden or shown.
            Entity regularIconEntity = _regularReelEngine.GetStopedEntity(reelIndex, lineIndex);
            if (regularIconEntity != null)
            {
                SetVisible(regularIconEntity, visible);
            }
        }
    }

    internal class Slot137ReelEngineComponent : MultiEngineReelEngineComponent
    {
        private readonly int _animEngineIndex;

        public Slot137ReelEngineComponent(int animEngineIndex = 4) : base(false)
        {
            _animEngineIndex = animEngineIndex;
        }

        public override void ProcessEnvironment()
        {
            base.ProcessEnvironment();

            MultiEngineMachineEnvironment environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            var animationEngine = environment.MultiReelEngines.ReelEngines[_animEngineIndex];
            // The animation engine is marked inactive both in the response holder and on the
            // engine itself, yet it becomes the environment's ReelEngine.
            environment.MultiResponseHolder.IsActiveEngines[_animEngineIndex] = false;
            animationEngine.Active = false;
            environment.ReelEngine = animationEngine;

            ((Slot137ReelEngine)ReelEngines[_animEngineIndex]).SetRegularReelEngine(ReelEngines[0]);
        }

        protected override global::TelmeRia.Core.ReelEngine CreateReelEngine(int index, MultiEngineMachineEnvironment environment)
        {
            // Every index gets a Slot137ReelEngine, which is what makes the cast in
            // ProcessEnvironment hold; fixFirstLineShift stays at its default of false.
            return new Slot137ReelEngine(environment.Game, environment.MultiIconRenderObjects[index], environment.MultiAnimIconRenderObjects[index],
                environment.MultiIconModels[index], environment.MultiReelsConfigs[index], environment.MultIconEnumerators[index]).Initialize();
        }
    }
}
