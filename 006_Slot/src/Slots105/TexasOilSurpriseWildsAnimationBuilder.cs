/*
 * Builds the surprise wild feature's plan for one spin. A feature scene's tower and oil play their
 * show states, and partway through the tower's show each wild position not already holding
 * WILD_ICON_INDEX gets a sticky featured wild. Initialize must run before BuildAnimation, since it
 * sets the engine, icon model, drawable index, timing and feature holder the plan uses. The scene
 * is loaded and stopped entities are fetched while the plan is built, not while it plays. The plan
 * ends by removing all sticky icon entities and releasing the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using Slots.Common.Utils;
using Monosyne.Math;
using Monosyne.Ext;
using TelmeRia.Shared.Slot;
using Monosyne.Entities;
using Index = Monosyne.Entities.Index;
using static TelmeRia.Slot.Slot.Slot105.TexasOilConstants;

namespace TelmeRia.Slot.Slot.Slot105
{
    class TexasOilSurpriseWildsAnimationBuilder
    {
        /// <summary>
        /// Example: a 2000 ms tower show starts the icon changes after 1400 ms.
        /// </summary>
        private const float TIME_PERCENT = 0.7f;

        private const string SHOW_STATE = "show";
        private const string SCENE_PATH = "slot/feature/scene.object";
        private const string FEATURE_HOLDER = "feature_holder";
        private const string OIL = "oil";
        private const string TOWER = "tower";

        private readonly LoadContext _context;
        private readonly ContainerNode _gameScene;
        private float _halfWildIconAnimDuration;
        private IIconModel _iconModel;
        private ReelEngine _reelEngine;
        private BaseReelsGame _reelsGame;
        private Index _drawableIndex;
        private ControlNode _featureHolder;
        private ContainerNode _videoScene;

        
        public TexasOilSurpriseWildsAnimationBuilder(LoadContext context)
        {
            _context = context;
            _gameScene = context.Scene;
        }

        public void Initialize(BaseReelsGame reelsGame)
        {
            _reelsGame = reelsGame;
            _reelEngine = reelsGame.ReelEngine;
            _iconModel = ((GameEnvironment)_context.GameEnvironment).IconModel;
            _drawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            var wildIcon = _iconModel.Icon(FEATURED_WILD_ICON_INDEX, true, 0);
            var wildIconAnimation = wildIcon.GetAnimation(string.Empty);
            // Half of the featured wild's animation is the delay before a cell's drawable switches
            // to the wild.
            _halfWildIconAnimDuration = wildIconAnimation.DurationInMilliseconds / 2f;
            _featureHolder = _context.Scene.BfSearch<ControlNode>(FEATURE_HOLDER);
        }

        protected AbstractIntervalAction ShowFeatureActions(SpinResponse response)
        {
            LoadVideoScene(SCENE_PATH);
            // Without the scene there is nothing to play, so the feature becomes an empty action.
            if(_videoScene == null)
                return new EmptyIntervalAction(0);

            var tower = _videoScene.BfSearch<ControlNode>(TOWER);
            var oil = _videoScene.BfSearch<ControlNode>(OIL);

            // The oil is moved under the feature holder, so UnLoadVideoScene releases it with the
            // holder's children.
            CorrectOilPosition(oil);

            return new SequenceInterval(
                new ParallelInterval(
                    tower.PostStateMachineEventAndWait(SHOW_STATE), 
                    oil.PostStateMachineEventAndWait(SHOW_STATE),
                    new SequenceInterval(
                        new EmptyIntervalAction((int)Math.Round(tower.GetStateActionDuration(SHOW_STATE) * TIME_PERCENT)),
                        GetTransformIconAnimation(response))),
                new FuncIntervalAction(() => { _reelsGame.ReelEngine.EntitiesEngine.RemoveAllStickyIconEntities(); }),
                new FuncIntervalAction(UnLoadVideoScene));
        }

        private void CorrectOilPosition(ControlNode oil)
        {
            _videoScene.RemoveChild(oil);
            _featureHolder.AddChild(oil);
            // Position zero places the oil at the holder's own origin.
            oil.TransformModel.Position = Vector2D.Zero;
        }

        private AbstractIntervalAction GetTransformIconAnimation(SpinResponse response)
        {
            var reelCount = response.ViewReels.Count;
            var anims = new List<AbstractIntervalAction>(response.WildPositions.Count);
            foreach (int position in response.WildPositions)
            {
                // Positions run row by row: with 5 reels, position 7 is reel 2, row 1.
                var reelIndex = position % reelCount;
                var lineIndex = position / reelCount;
                if (response.ViewReels[reelIndex][lineIndex] != WILD_ICON_INDEX)
                {
                    // The entity is fetched now, at build time, and changed only when the delayed
                    // action runs.
                    var iconEntity = _reelEngine.GetStopedEntity(reelIndex, lineIndex);
                    anims.Add(new ParallelInterval(
                        new FuncIntervalAction(() => _reelsGame.ReelEngine.CreateStickyWildEntity(reelIndex, lineIndex, FEATURED_WILD_ICON_INDEX, _iconModel)),
                        new SequenceInterval(new EmptyIntervalAction((int)Math.Round(_halfWildIconAnimDuration)), 
                                            new FuncIntervalAction(() => iconEntity.Set(_drawableIndex, FEATURED_WILD_ICON_INDEX)))));
                }
            }
            // All cells change together; an empty list gives a plan with no icon changes.
            return new ParallelInterval(anims);
        }

        public AbstractIntervalAction BuildAnimation(SpinResponse response)
        {
            return ShowFeatureActions(response);
        }

        protected void LoadVideoScene(string scenePath)
        {
            // When a scene is already loaded, a second call keeps it.
            if(_videoScene != null)
                return;

            _videoScene = _context.ResourceFactory.Load<ContainerNode>(scenePath);
            _gameScene.AddChild(_videoScene);
            // The maximum draw order keeps the feature scene above the game scene's other
            // children.
            _videoScene.DrawOrder = int.MaxValue;
            // The scene's origin is placed at the feature holder's world position.
            _videoScene.TransformModel.Position = _featureHolder.TransformModel.WorldTransform.Position;                
        }

        public void UnLoadVideoScene()
        {
            _featureHolder?.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.RELEASE);
            _gameScene?.RemoveChild(_videoScene, Monosyne.Components.ComponentRemoveMode.RELEASE);
            // Cleared so the next LoadVideoScene loads a fresh scene.
            _videoScene = null;
        }
    }
}
