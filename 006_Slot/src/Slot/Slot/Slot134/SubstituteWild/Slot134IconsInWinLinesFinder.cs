/*
 * Finds the reel positions of requested icon ids that lie on the current spin's winning lines.
 * Initialize must run first, because it captures the reel count and the state machine whose stop
 * response supplies the lines and view reels. FindIcons gathers the icon indexes of all win lines,
 * removes duplicates, and converts each flat index to a reel and row. It keeps only the entries
 * whose icon is among the requested ids.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.EnvironmentComponents;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot134.SubstituteWild
{
    public class Slot134IconsInWinLinesFinder : IIconsFinder
    {
        private int _reelCount;
        protected IGameStateMachine<SpinResponse> _gameStateMachine;

        protected virtual SpinResponse Response => _gameStateMachine.Stop.CurrentResponse;

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the bonus or scatter test applies only when there
        /// is exactly one line.
        /// </summary>
        protected virtual bool IsNoWin => WinLines == null || WinLines.Count == 0 || WinLines.Count == 1 && (Response.IsBonus || Response.IsScatter);

        protected System.Collections.Generic.List<Core.ReelNetAPI.Model.Line> WinLines => Response?.WinLines;

        public void Initialize(MachineEnvironment machineEnvironment)
        {
            var config = machineEnvironment.ReelEngine.ReelConfig;
            _reelCount = config.ReelCount;
            _gameStateMachine = machineEnvironment.ReelsGame.GameEnvironment.GetGameStateMachine<IGameStateMachine<SpinResponse>>();
        }

        public virtual IList<IconIndex> FindIcons(params int[] icons)
        {
            if (IsNoWin || icons.Length == 0)
            {
                // Returns an empty array, never null, when nothing can match.
                return new IconIndex[0];
            }

            return WinLines.SelectMany(line => line.IconsIndexes).Distinct().Select(GetIconIndex).Where(iconIndex => icons.Contains(iconIndex.DrawableIndex)).ToArray();
        }

        private IconIndex GetIconIndex(int icon)
        {
            // Flat indexes run across reels first. With 5 reels, index 12 gives reel 2 and row 2.
            var i = icon % _reelCount;
            var j = icon / _reelCount;
            // ViewReels is indexed by reel, then by row.
            var id = Response.ViewReels[i][j];

            return new IconIndex(i, j, id, true);
        }
    }
}
