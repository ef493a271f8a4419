/*
 * Supplies the base-game animations for the scaled layout: starting a spin, showing line wins and
 * showing auto-spin line wins. Each win animation scales the node found by holder name, looked up
 * anew on every call. Regular spins pass wild, bonus and scatter indexes so lines of bonus and
 * scatter icons are left out. Auto-spins use the free-spin config.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Actions.Scale.Animations
{
    internal class ScaleRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private string _holderName;
        private readonly IReelEngine _reelEngine;
        private readonly IGraphicsSlotParams _slotParams;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IGameConfig _gameConfig;

        public ScaleRegularSpinAnimationComponent(string holderName, IReelEngine reelEngine, IGraphicsSlotParams slotParams,
            ISlotSceneProvider sceneProvider, IGameConfig gameConfig)
        {
            _holderName = holderName;
            _reelEngine = reelEngine;
            _slotParams = slotParams;
            _sceneProvider = sceneProvider;
            _gameConfig = gameConfig;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // Only the first anticipation activator is used; it is null when the collection is
            // null or empty.
            var activator = MachineEnvironment.AnticipatorActivator?.FirstOrDefault();

            // The constructor without a line renderer is used, so ClearLines receives null.
            return new StartSpinAction(_reelEngine, activator, _gameConfig.AnticipationConfig, GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Win lines here come after view reels, unlike the free-spin and auto-spin actions;
            // icon entries are reduced to drawable indexes.
            return new RegularSpinScaleAction(_reelEngine, response.ViewReels, response.WinLines, GetRegularSpinConfig(), "repeated",
                _slotParams.WildIcons.Select(icon => icon.IconIndex).ToList(),
                _slotParams.BonusIcons.Select(icon => icon.IconIndex).ToList(),
                _slotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList(), GetRegularSoundModel().GetWinSound(),
                GetObjectToScale());
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Uses the free-spin config and the win sound from the passed sound model rather than
            // the regular one.
            return new AutoSpinScaleAction(_reelEngine, response.WinLines, response.ViewReels, _gameConfig.FreeSpinConfig,
                soundModelFactory.GetWinSound(), GetObjectToScale());
        }

        private AbstractNode GetObjectToScale()
        {
            return _sceneProvider.SlotScene.FindById<AbstractNode>(_holderName);
        }
    }
}
