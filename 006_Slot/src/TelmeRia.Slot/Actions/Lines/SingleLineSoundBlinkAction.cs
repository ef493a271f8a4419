using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;

namespace TelmeRia.Slot.Actions.Lines
{
    /// <summary>
    /// One step of the win lines with the sound of its leading icon (the first that is not a wild; a line of wilds only
    /// sounds its first). Given the same step's action without sound, it plays that one along with the sound.
    /// </summary>
    public class SingleLineSoundBlinkAction : SingleLineBlinkAction
    {
        private readonly AbstractIntervalAction _noSoundAction;

        public SingleLineSoundBlinkAction(IReelEngine engine, IEnumerable<Line> winLines, AnimationLinesDataItem animationData,
            IEnumerable<int> wildIcons, AbstractIntervalAction noSoundAction = null, ILineModel lineModel = null,
            IReelsLinesObject lineRenderer = null, ISpinConfig config = null, string animation = null, string singleAnimName = null)
            : base(engine, winLines, lineModel, lineRenderer, config, animation, animationData, singleAnimName)
        {
            _noSoundAction = noSoundAction;
            var wilds = wildIcons?.ToList() ?? new List<int>();
            var leading = _animationData.IconsBatch.FirstOrDefault(icon => !wilds.Contains(icon.DrawableIndex))
                          ?? _animationData.IconsBatch.FirstOrDefault();
            if (leading != null)
            {
                Sound = engine.IconModel.GetIconSound(leading.DrawableIndex);
            }
        }

        protected SoundPlayerNode Sound { get; set; }

        protected override AbstractIntervalAction Build()
        {
            return new SequenceInterval(
                ActionPlans.Sounds.Play(Sound),
                _noSoundAction ?? CreateLineAnimation(),
                ActionPlans.Sounds.Stop(Sound));
        }
    }
}
