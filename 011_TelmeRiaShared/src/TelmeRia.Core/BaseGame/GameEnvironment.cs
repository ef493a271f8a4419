using System.Collections.Generic;
using Monosyne;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.SlotBehavior;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;

namespace TelmeRia.Core.BaseGame
{
    /// <summary>
    /// What a reel game is made of, put together by the slot's environment components while the slot loads: the reel engine
    /// with its icons, the lines, the sounds of each mode, the activators of wilds, anticipations and features, the action
    /// plan builder and the game state machine.
    /// </summary>
    public class GameEnvironment
    {
        public GameEnvironment(Game game, ResponseConverter responseConverter)
        {
            Game = game;
            ResponseConverter = responseConverter;
        }

        public Game Game { get; }

        /// <summary>Turns the server's responses into the reel game's.</summary>
        public ResponseConverter ResponseConverter { get; }

        /// <summary>The name of the icons' win animation.</summary>
        public string AnimationName { get; set; }

        public ReelEngine ReelEngine { get; set; }
        public IReelsConfig ReelConfig { get; set; }
        public IIconModel IconModel { get; set; }
        public IIconEnumerator IconEnumerator { get; set; }
        public IReelsIconsObject IconRenderObject { get; set; }
        public IReelsIconsObject AnimIconRenderObject { get; set; }

        public ILineModel LineModel { get; set; }
        public IReelsLinesObject LineRenderObject { get; set; }

        public IReelSoundModel RegularSpinSoundModel { get; set; }
        public IReelSoundModel FreeSpinSoundModel { get; set; }

        /// <summary>The anticipation activators, one per anticipated icon (the first for the reels).</summary>
        public IList<IReelAnimationActivator> AnticipatorActivator { get; set; }
        public IReelAnimationActivator WildActivator { get; set; }
        public IReelAnimationActivator FeatureActivator { get; set; }

        public AbstractActionPlanBuilder AbstractActionPlanBuilder { get; set; }

        /// <summary>The reel game's logic, ticked with the slot's frames.</summary>
        public ReelsGameLogic GameLogic { get; set; }

        /// <summary>What the slot's behaviors are (from the slot's params).</summary>
        public SlotBehaviorDescriptionProvider BehaviorDescriptionProvider { get; set; }

        /// <summary>The game state machine the slot runs (set by its state machine component).</summary>
        public object GameStateMachine { get; set; }

        public T GetActionPlanBuilder<T>() where T : class => AbstractActionPlanBuilder as T;

        public T GetGameStateMachine<T>() where T : class => GameStateMachine as T;
    }
}
