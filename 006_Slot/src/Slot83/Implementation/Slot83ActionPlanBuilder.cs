/*
 * Builds win-line animations. While the IsRunCloning flag on its Slot83Utils object is set, it
 * animates the win lines and view reels of the cloning component's respin instead of the ones
 * passed in. Each of the four line-animation overrides checks the flag, clears it and then
 * delegates to the base builder. The first such build after the flag is set therefore uses the
 * respin data, and later builds use the caller's data again. BuildCustomLinesAnimation bypasses
 * the flag and always builds a free-spins animation, using the game's free-spin config and the
 * environment's free-spin sound model.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Icons;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot83
{
    internal class Slot83ActionPlanBuilder : BaseActionPlanBuilder
    {
        /// <summary>
        /// Holds the Respin whose WinLines and ViewReels replace the caller's data while cloning
        /// runs.
        /// </summary>
        private readonly Slot83IconsCloningComponent _iconsCloningComponent;
        private readonly GameEnvironment _environment;
        /// <summary>
        /// Provides the GameConfig whose FreeSpinConfig is used by BuildCustomLinesAnimation.
        /// </summary>
        private readonly BaseReelsGame _reelsGame;
        private readonly Slot83Utils _utils;

        public Slot83ActionPlanBuilder(ReelEngine engine, ILineModel lineModel, IReelsLinesObject lineRenderer,
            string animationName, IList<IReelAnimationActivator> anticipatorActivator,
            IReelAnimationActivator wildActivator, IReelAnimationActivator featureActivator,
            List<IconDescr> wildIcons, IWildEnumerator wildEnumerator,
            Slot83IconsCloningComponent iconsCloningComponent, GameEnvironment environment, BaseReelsGame reelsGame)
            : base(engine, lineModel, lineRenderer, animationName, anticipatorActivator, wildActivator, featureActivator, wildIcons, wildEnumerator)
        {
            _iconsCloningComponent = iconsCloningComponent;
            _environment = environment;
            _reelsGame = reelsGame;
            // Obtained through Slot83Utils.Create rather than passed in, so the flag is whatever
            // that factory returns.
            _utils = Slot83Utils.Create();
        }

        public override AbstractIntervalAction BuildRegularLineAnimation(List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, IReelSoundModel sounds)
        {
            // The flag is cleared before the base call, so exactly one animation build per set
            // flag sees the respin lines. The regular, free-spins, scatter and auto-spins
            // overrides below repeat this pattern.
            if (_utils.IsRunCloning)
            {
                _utils.IsRunCloning = false;
                return base.BuildRegularLineAnimation(_iconsCloningComponent.Respin.WinLines, _iconsCloningComponent.Respin.ViewReels, config, sounds);
            }
            
            return base.BuildRegularLineAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildFreeSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, IReelSoundModel sounds)
        {
            if (_utils.IsRunCloning)
            {
                _utils.IsRunCloning = false;
                return base.BuildFreeSpinsLineAnimation(_iconsCloningComponent.Respin.WinLines, _iconsCloningComponent.Respin.ViewReels, config, sounds);
            }
            
            return base.BuildFreeSpinsLineAnimation(winLines, viewReels, config, sounds);
        }

        public override AbstractIntervalAction BuildScatterLineAnimation(List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, IAnticipationConfig anticipatorConfig, IReelSoundModel sounds)
        {
            if (_utils.IsRunCloning)
            {
                _utils.IsRunCloning = false;
                return base.BuildScatterLineAnimation(_iconsCloningComponent.Respin.WinLines, _iconsCloningComponent.Respin.ViewReels, config, anticipatorConfig, sounds);
            }
            
            return base.BuildScatterLineAnimation(winLines, viewReels, config, anticipatorConfig, sounds);
        }
        
        public override AbstractIntervalAction BuildAutoSpinsLineAnimation(List<Line> winLines, List<List<int>> viewReels,
            ISpinConfig config, IReelSoundModel sounds)
        {
            if (_utils.IsRunCloning)
            {
                _utils.IsRunCloning = false;
                return base.BuildAutoSpinsLineAnimation(_iconsCloningComponent.Respin.WinLines, _iconsCloningComponent.Respin.ViewReels, config, sounds);
            }
            
            return base.BuildAutoSpinsLineAnimation(winLines, viewReels, config, sounds);
        }
        
        public AbstractIntervalAction BuildCustomLinesAnimation(List<Line> winLines, List<List<int>> viewReels)
        {
            // Calls the base free-spins build directly instead of the override, so the cloning
            // flag is neither read nor cleared here. Callers can pass any lines and reels, and the
            // config and sounds always come from free spins.
            return base.BuildFreeSpinsLineAnimation(winLines, viewReels, _reelsGame.GameConfig.FreeSpinConfig, _environment.FreeSpinSoundModel);
        }
    }
}
