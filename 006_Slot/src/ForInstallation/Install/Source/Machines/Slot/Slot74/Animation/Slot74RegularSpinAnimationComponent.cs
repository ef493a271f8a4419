/*
 * Adjusts the regular-spin animation for Slot74 in two ways. While the princess component reports
 * a re-spin, the start-spin action uses the princess free-spin background sound. Win lines play
 * through the Slot74 line action, which also receives the princess and line-animation components.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Slot.Slot74.Animation.Action;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot74.Animation {
    internal class Slot74RegularSpinAnimationComponent : RegularSpinAnimationComponent {
        private readonly IAnticipatorActivatorProvider _anticipatorActivatorProvider;
        private readonly ILineModelProvider _lineModelProvider;
        private readonly IReelsLinesObject _reelsLinesObject;
        private readonly IReelEngine _reelEngine;
        private readonly TelmeRia.Core.BaseGame.Config.IGameConfig _gameConfig;
        private readonly Slot74PrincessComponent _princessComponent;
        private readonly Slot74LineAnimationComponent _lineAnimationComponent;

        public Slot74RegularSpinAnimationComponent(IAnticipatorActivatorProvider anticipatorActivatorProvider,
            ILineModelProvider lineModelProvider,
            IReelsLinesObject reelsLinesObject, IReelEngine reelEngine, IGameConfig gameConfig,
            Slot74PrincessComponent princessComponent, Slot74LineAnimationComponent lineAnimationComponent) {
            _anticipatorActivatorProvider = anticipatorActivatorProvider;
            _lineModelProvider = lineModelProvider;
            _reelsLinesObject = reelsLinesObject;
            _reelEngine = reelEngine;
            _gameConfig = gameConfig;
            _princessComponent = princessComponent;
            _lineAnimationComponent = lineAnimationComponent;
        }

        /// <summary>
        /// Outside a re-spin the base start-spin animation is used unchanged. During a re-spin, the
        /// first anticipator activator is passed, or null when there are none or the collection is
        /// null, together with the princess component's free-spin background sound.
        /// </summary>
        protected override AbstractIntervalAction CreateStartSpinAnimation() {
            if (!_princessComponent.IsReSpin) {
                return base.CreateStartSpinAnimation();
            }

            return new StartSpinAction(_reelEngine,
                _anticipatorActivatorProvider.AnticipatorActivator?.FirstOrDefault(), _gameConfig.AnticipationConfig,
                _reelsLinesObject, _princessComponent.FreeSpinsBgSound,
                GetRegularSpinConfig());
        }

        /// <summary>
        /// Builds the line action from the response's visible reels and win lines, passing the
        /// "repeated" state name and the icon index lists as well. It also passes the line
        /// animation component, whose star-and-flame effect is built per winning line.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
            TelmeRia.Core.Sounds.IReelSoundModel soundModelFactory) {
            return new Slot74RegularSpinLineAction(_reelEngine, response.ViewReels, response.WinLines,
                _lineModelProvider.LineModel,
                _reelsLinesObject, GetRegularSpinConfig(), "repeated", _wildsIconsIndexes, _bonusIconsIndexes,
                _scatterIconsIndexes, soundModelFactory.GetWinSound(), _princessComponent, _lineAnimationComponent);
        }
    }
}
