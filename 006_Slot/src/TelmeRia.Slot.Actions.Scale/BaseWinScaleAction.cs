using System.Collections.Generic;
using Monosyne.Scene.V3;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI.Model;

namespace TelmeRia.Slot.Actions.Scale
{
    /// <summary>
    /// What the scale win actions share: the reels, the win lines of the response, the spin config (scale delta, freeze and
    /// blink iterations), the win sound and the node that scales with the win. Icon positions count line by line:
    /// position = line * reelCount + reel.
    /// </summary>
    public abstract class BaseWinScaleAction : BaseAction
    {
        protected readonly IReelEngine Engine;
        protected readonly List<Line> WinLines;
        protected readonly List<List<int>> ViewReels;
        protected readonly ISpinConfig Config;
        protected readonly SoundPlayerNode WinSound;
        protected readonly AbstractNode ObjectToScale;

        protected BaseWinScaleAction(IReelEngine engine, List<Line> winLines, List<List<int>> viewReels, ISpinConfig config,
            SoundPlayerNode winSound, AbstractNode objectToScale)
        {
            Engine = engine;
            WinLines = winLines ?? new List<Line>();
            ViewReels = viewReels;
            Config = config;
            WinSound = winSound;
            ObjectToScale = objectToScale;
        }

        /// <summary>The icon at a position (line * reelCount + reel), to be animated.</summary>
        protected virtual IconIndex GetIconInfo(int position)
        {
            var reelCount = Engine.ReelConfig.ReelCount;
            var reel = position % reelCount;
            var line = position / reelCount;
            var drawableIndex = ViewReels != null ? ViewReels[reel][line] : Engine.GetStopedIconIndex(reel, line);
            return new IconIndex(reel, line, drawableIndex, true);
        }
    }
}
