using System.Collections.Generic;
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
    /// A win line action that animates the win icons and draws their lines: the line action's reels, win lines, line model,
    /// renderer, spin config and animation, with the view reels of the response (when given) and the win sound.
    /// </summary>
    public abstract class BaseAnimWinLineAction : BaseLineAction
    {
        protected readonly SoundPlayerNode WinSound;

        protected BaseAnimWinLineAction(IReelEngine engine, IEnumerable<Line> winLines, ILineModel lineModel,
            IReelsLinesObject lineRenderer, ISpinConfig config, string animation, List<List<int>> viewReels = null,
            SoundPlayerNode winSound = null)
            : base(engine, viewReels, winLines, lineModel, lineRenderer, config, animation)
        {
            WinSound = winSound;
        }
    }
}
