/*
 * Runs the start of a respin for one engine as a fixed sequence. It stops anticipation, clears
 * drawn win lines, starts a looped sound, and then runs Slot356RsSpinAction. The constructor only
 * stores its inputs. The condition names and the condition provider are passed on to the spin
 * action, which resolves them when it is created.
 */
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Anticipators;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double
{
    internal class Slot356RsStartSpinAction : BaseAction
    {
        private readonly int _engineIndex;
        /// <summary>
        /// Holds the name of the line-full condition, not its result.
        /// </summary>
        private readonly string _isLineFull;
        private readonly string _isIconExistsOnPositionConditionName;
        private readonly IConditionProvider _conditionProviderConditionName;
        private readonly IReelEngine _engine;
        private readonly IReelAnimationActivator _anticipatorActivator;
        private readonly TelmeRia.Core.BaseGame.Config.IAnticipationConfig _config;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly SoundPlayerNode _sound;
        private readonly TelmeRia.Core.BaseGame.Config.ISpinConfig _spinConfig;

        public Slot356RsStartSpinAction(int engineIndex, string isLineFull,
            string isIconExistsOnPositionConditionName, IConditionProvider conditionProviderConditionName,
            IReelEngine engine, IReelAnimationActivator anticipatorActivator,
            TelmeRia.Core.BaseGame.Config.IAnticipationConfig config, IReelsLinesObject lineRenderer,
            SoundPlayerNode sound,
            TelmeRia.Core.BaseGame.Config.ISpinConfig spinConfig)
        {
            _engineIndex = engineIndex;
            _isLineFull = isLineFull;
            _isIconExistsOnPositionConditionName = isIconExistsOnPositionConditionName;
            _conditionProviderConditionName = conditionProviderConditionName;
            _engine = engine;
            _anticipatorActivator = anticipatorActivator;
            _config = config;
            _lineRenderer = lineRenderer;
            _sound = sound;
            _spinConfig = spinConfig;
        }

        protected override AbstractIntervalAction Build()
        {
            // The steps run in this order, so old lines and anticipation are gone before any reel
            // moves. The spin action is created each time Build runs, which is when its conditions
            // are looked up. The looped sound starts even when the line is full and the spin step
            // only waits.
            return new SequenceInterval(
                new StopAnticipationAction(_engine, _anticipatorActivator, _config),
                new ClearLinesAction(_lineRenderer),
                new PlaySoundLoopedAction(_sound),
                new Slot356RsSpinAction(_engineIndex, _isLineFull,
                    _isIconExistsOnPositionConditionName,
                    _conditionProviderConditionName, _engine, _spinConfig));
        }
    }
}
